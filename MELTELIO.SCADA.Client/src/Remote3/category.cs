/*
 * Names a kind of value together with its display format, an optional unit and an optional short
 * name, all fixed once the object is built. Constructors without those arguments leave unit and
 * short name null. Every constructor starts RangeCfg as null, and it is the only property that can
 * be set later.
 */
using MELTELIO.SCADA.Client.Remote3.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class category
    {
        public category(
            string   name
          , string   format
          )
        {
            Name = name;
            Format = format;
            Unit = null;
            RangeCfg = null;
        }

        public category(
            string   name
          , string   format
          , string   unit
          )
        {
            Name = name;
            Format = format;
            Unit = unit;
            RangeCfg = null;
        }

        public category(
              string   name
            , string   nameShort
            , string   format
            , string   unit
            )
        {
            Name = name;
            NameShort = nameShort;
            Format = format;
            Unit = unit;
            RangeCfg = null;
        }

        public string Name { get; private set; }

        public string NameShort { get; private set; }

        public string Format { get; private set; }

        public string Unit { get; private set; }

        public RangeCfg RangeCfg { get; set; }

    }
}

/*
 * Describes one data value: its category, the names it carries in objNames, the value kept as
 * dValUndef (double.MaxValue unless given), and an optional minimum user level. The constructors
 * differ only in how many names go into the list, from zero to six, and each constructor creates a
 * new list. Aggregation, colour, minimum bus version and the two flags keep their defaults until
 * they are set.
 */
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Commons.Enum;
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class dataItem
    {
        /// <summary>
        /// With no name the list starts empty. Names are stored in argument order, and null names
        /// are kept as given. The optional parameters come last, so a call like dataItem(cat, "a",
        /// 5.0) binds 5.0 to valUndef.
        /// </summary>
        public dataItem(  category   category
                        , double      valUndef = double.MaxValue
                        , UserLevel?  userLevelMin = null     )
        {
            Category = category;
            dValUndef = valUndef;
            eMinUserLevel = userLevelMin;
            objNames = new List<string>();
        }

        public dataItem(  category   category
                        , string      name
                        , double      valUndef = double.MaxValue
                        , UserLevel?  userLevelMin = null     )
        {
            Category = category;
            dValUndef = valUndef;
            eMinUserLevel = userLevelMin;
            objNames = new List<string>() { name };
        }

        public dataItem(  category category
                        , string    name1
                        , string    name2
                        , double    valUndef = double.MaxValue
                        , UserLevel? userLevelMin = null     )
        {
            Category = category;
            dValUndef = valUndef;
            eMinUserLevel = userLevelMin;
            objNames = new List<string>() { name1, name2 };
        }

        public dataItem(  category   category
                        , string    name1
                        , string    name2
                        , string    name3
                        , double    valUndef = double.MaxValue
                        , UserLevel? userLevelMin = null     )
        {
            Category = category;
            dValUndef = valUndef;
            eMinUserLevel = userLevelMin;
            objNames = new List<string>() { name1, name2, name3 };
        }

        public dataItem(  category category
                        , string name1
                        , string name2
                        , string name3
                        , string name4
                        , double valUndef = double.MaxValue
                        , UserLevel? userLevelMin = null     )
        {
            Category = category;
            dValUndef = valUndef;
            eMinUserLevel = userLevelMin;
            objNames = new List<string>() { name1, name2, name3, name4 };
        }

        public dataItem(  category category
                        , string name1
                        , string name2
                        , string name3
                        , string name4
                        , string name5
                        , double valUndef = double.MaxValue
                        , UserLevel? userLevelMin = null    )
        {
            Category = category;
            dValUndef = valUndef;
            eMinUserLevel = userLevelMin;
            objNames = new List<string>() { name1, name2, name3, name4, name5 };
        }

        public dataItem(  category category
                        , string name1
                        , string name2
                        , string name3
                        , string name4
                        , string name5
                        , string name6
                        , double valUndef = double.MaxValue
                        , UserLevel? userLevelMin = null     )
        {
            Category = category;
            dValUndef = valUndef;
            eMinUserLevel = userLevelMin;
            objNames = new List<string>() { name1, name2, name3, name4, name5, name6 };
        }

        /// <summary>
        /// Category, dValUndef and objNames cannot be reassigned from outside, but the list itself
        /// can still be changed through Add or Remove.
        /// </summary>
        public category Category { get; private set; }

        public double dValUndef { get; private set; }

        public List<string> objNames { get; private set; }

        public System.Nullable<UserLevel> eMinUserLevel { get; set; }

        public Version VersionBusMin { get; set; }

        /// <summary>
        /// eAggregate holds one of these values or null, and it stays null until it is set, since
        /// no constructor assigns it.
        /// </summary>
        public enum aggregate
        {
            Absolute
          , Min
          , Max
          , Average
          , Sum
        }

        public System.Nullable<aggregate> eAggregate { get; set; }

        /// <summary>
        /// Null means no colour is set; no constructor assigns one.
        /// </summary>
        public System.Nullable<System.Windows.Media.Color> objColor { get; set; }

        /// <summary>
        /// Both flags start false, as no constructor sets them.
        /// </summary>
        public bool IsNotShown { get; set; }

        public bool IsNotChart { get; set; }
    }
}

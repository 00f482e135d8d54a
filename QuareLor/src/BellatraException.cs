/*
 * Turns numeric error codes into typed exceptions, all derived from COMException, and builds their
 * messages. ThrowException picks the class by code range. DoException and RumsException look up a
 * localized message under a key of the form PREFIX_ERR_code, and fall back to generated text when
 * no entry exists.
 */
using System;
using System.Runtime.Serialization;
using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;

namespace QuareLor
{
    [Serializable]
    public class BellatraException : COMException
    {
        public BellatraException(String s) : base(s) { }

        protected BellatraException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        protected static String GetResString(String resName)
        {
            return rm.GetString(resName);
        }

        protected static String GetResString(String errType, UInt32 err)
        {
            // The key is the upper-cased prefix plus the decimal code, so "Rums" with 0x80000069
            // gives "RUMS_ERR_2147483753".
            String resName = String.Format("{0}_ERR_{1}", errType.ToUpper(), err);
            String ret = String.Empty;

            // Any exception from the lookup is swallowed so that a message is still produced.
            try
            {
                ret = GetResString(resName);

            }
            catch
            {
                // do nothing
            }

            if (ret == null || ret == String.Empty)
            {
                // The fallback shows the code both signed and in hex. For 0x80000069 it reads
                // "Rums error: -2147483543 (0x80000069)", since X4 only sets a minimum of four
                // digits.
                ret = String.Format("{0} error: {1} (0x{2:X4})", errType, (Int32)err, err);
            }

            return ret;
        }

        /// <summary>
        /// Every path ends in a throw, including code 0, which becomes a CbiosException. Call this
        /// only after a code is known to be an error.
        /// </summary>
        internal static void ThrowException(UInt32 err)
        {
            // The order of checks matters: the RUMS range comes first, then 65..96 for DO, then
            // anything below 0x2000 (including 0..64 and 97..0x1FFF) for CBIOS. Only codes from
            // 0x2000 upward that fall outside the RUMS range get a plain BellatraException.
            if (err >= 0x80000000u && err < 0x90000000u)
                throw new RumsException(err);
            if (err > 64u && err <= 96u)
            {
                throw new DoException((DO.DoErrors)err);
            }
            else 
            {
                if (err < 0x2000u)
                {
                    throw new CbiosException(err);
                }
                else
                {
                    // ほかのエラー
                    throw new BellatraException(String.Format("Error: {0} (0x{1:X4})", (Int32)err, err));
                }
            }
        }

        /// <summary>resouce manager</summary>
        protected static ResourceManager rm = new ResourceManager(typeof(BellatraRes).FullName, Assembly.GetExecutingAssembly());
    }

    /// <summary>Exception thrown by DO functions</summary>
    [Serializable]
    public class DoException : CbiosException
    {
        /// <summary>
        /// DO codes take their text from DO_ERR_ entries and pass both the code and the text to the
        /// CbiosException base.
        /// </summary>
        public DoException(DO.DoErrors err)
            : base((UInt32)err, getStr(err))
        {
        }

        private static string getStr(DO.DoErrors err)
        {
            return GetResString("DO", (UInt32)err);
        }
    }



    /// <summary>Exception thrown by RUMS functions</summary>
    [Serializable]
    public class RumsException : BellatraException
    {
        /// <summary>
        /// A RUMS exception carries its code only inside the message text built from RUMS_ERR_
        /// entries or the fallback.
        /// </summary>
        public RumsException(UInt32 err)
            : base(getStr(err))
        {
        }

        private static string getStr(UInt32 err)
        {
            return GetResString("Rums", err);
        }
    }

    [Serializable]
    public class NotFoundException : System.IO.FileNotFoundException
    {
        public NotFoundException(String message, string name)
            : base(message, name)
        {
        }
    }
  
}

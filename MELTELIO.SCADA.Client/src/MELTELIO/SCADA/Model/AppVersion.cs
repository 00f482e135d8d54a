/*
 * Holds a three-part application version in bytes and compares two versions part by part from
 * Major down. Only < and <= compute a result, while > and >= always throw. Callers therefore swap
 * the operands, writing b < a for a > b.
 */
using System;

namespace MELTELIO.SCADA.Model
{
    [Serializable()]
    public class  AppVersion
    {
        #region PROPERTIES

        /// <summary>
        /// Each public property reads and writes a private auto-property that has no logic of its
        /// own. The byte type bounds every part to 0..255.
        /// </summary>
        private byte bMajor { get; set; }
        public byte Major
        {
            get { return bMajor; }
            set
            {
                bMajor = value;
            }
        }

        private byte bMinor { get; set; }
        public byte Minor
        {
            get { return bMinor; }
            set
            {
                bMinor = value;
            }
        }

        private byte bBuild { get; set; }
        public byte Build
        {
            get { return bBuild; }
            set
            {
                bBuild = value;
            }
        }

        #endregion PROPERTIES

        #region RELATIONAL OPERATORS

        /**
            * @brief overloading "<" operator
            * @param version1
            * @param version2
            * @return bool
         */
        public static bool operator <(AppVersion version1, AppVersion version2)
        {
            // Major decides first, Minor only on a Major tie, and Build only when both Major and
            // Minor tie. So 1.2.3 < 1.3.0 is true at the Minor step, and 1.2.3 < 1.2.3 is false
            // because no branch fires. A null operand raises NullReferenceException.
            bool isLess = false;

            if (version1.Major < version2.Major)
            {
                isLess = true;
            }
            else if (version1.Major == version2.Major && version1.Minor < version2.Minor)
            {
                isLess = true;
            }
            else if (version1.Major == version2.Major && version1.Minor == version2.Minor && version1.Build < version2.Build)
            {
                isLess = true;
            }

            return isLess;
        }

        /**
            * @brief overloading "<=" operator
            * @param version1
            * @param version2
            * @return bool
         */
        public static bool operator <=(AppVersion version1, AppVersion version2)
        {
            // Only Major and Minor are compared and Build takes no part. So 1.2.x <= 1.3.y is true
            // and 1.3.x <= 1.2.y is false for any builds x and y.
            bool isLess = false;
            if (version1.Major < version2.Major)
            {
                isLess = true;
            }
            else if (version1.Major == version2.Major && version1.Minor <= version2.Minor)
            {
                isLess = true;
            }
            return isLess;
        }

        /**
            * @brief overloading ">" operator
            * @param version1
            * @param version2
            * @exception "Not Supported" exception
            * @return bool
         */

        public static bool operator >(AppVersion version1, AppVersion version2)
        {
            throw new System.NotSupportedException();
        }


        /**
            * @brief overloading ">=" operator
            * @param version1
            * @param version2
            * @exception "Not Supported" exception
            * @return bool
         */

        public static bool operator >=(AppVersion version1, AppVersion version2)
        {
            throw new System.NotSupportedException();
        }

        #endregion RELATIONAL OPERATORS
    }
}

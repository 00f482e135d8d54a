/*
 * Checks user names and passwords against fixed regular-expression rules and turns the result into
 * a short English message. Each validator first tries one combined pattern and returns NoViolation
 * on a match. Otherwise it runs single-rule patterns in a fixed order and returns the first one
 * that fails, so a caller gets one reason even when several apply. GetTxtPolicyViolation maps that
 * result to display text.
 */
using System;
using System.Text.RegularExpressions;

namespace MELTELIO.SCADA.Commons.PasswordPolicy
{

    public enum PolicyViolation
    {
        NoViolation, InvalidLength, Complexity, IllegalChararcter, MultipleWhitespaces, InvalidWhitespace,
        NoUppercase, NoLowercase, NoDigit, NoSpecialChar
    }

    public class Policy
    {

        public static PolicyViolation IsUserNameValid(String sUserName)
        {
            // The first and last characters must be letters or digits, so hyphens and whitespace
            // may appear only between them. The lookahead rejects two whitespace characters in a
            // row anywhere after the first character.
            Regex rex = new Regex("^[a-zA-Z0-9](?!.*\\s\\s)([a-zA-Z0-9-\\s]){2,18}[a-zA-Z0-9]$"); // 4 to 20 chars for user name with single whitespace
            if (rex.IsMatch(sUserName))
            {
                return PolicyViolation.NoViolation;
            }
            // The alternation matches whitespace at the start or at the end; it does not need
            // both.
            rex = new Regex("^\\s.*|\\s$");
            if (rex.IsMatch(sUserName))
            {
                return PolicyViolation.InvalidWhitespace;
            }
            rex = new Regex("\\s\\s");
            if (rex.IsMatch(sUserName))
            {
                return PolicyViolation.MultipleWhitespaces;
            }
            rex = new Regex("^[a-zA-Z0-9-\\s]*$"); // uppercase, lowercase , digit, whitespace
            if (!rex.IsMatch(sUserName))
            {
                return PolicyViolation.IllegalChararcter;
            }
            rex = new Regex("^.{4,20}$");
            if (!rex.IsMatch(sUserName))
            {
                return PolicyViolation.InvalidLength;
            }
            // This is reached when every single check passes but the combined pattern did not. For
            // example, "-abc" has allowed characters, length 4 and no bad whitespace, yet it
            // starts with a hyphen.
            return PolicyViolation.Complexity;
        }

        public static PolicyViolation IsPasswordValid(String sPassword)
        {
            // The lookaheads require at least one digit, one lowercase letter, one uppercase
            // letter and one listed special character. The body then allows only those characters,
            // 8 to 10 of them.
            Regex rex = new Regex(@"^((?=.*\d)(?=.*[a-z])(?=.*[A-Z])(?=.*[\#\$\%\&\(\)\*\+\,\-\.\/\:\;\<\=\>\?\[\]_\{\|\}])[0-9a-zA-Z\#\$\%\&\(\)\*\+\,\-\.\/\:\;\<\=\>\?\[\]_\{\|\}]{8,10})$");
            if (rex.IsMatch(sPassword))
            {
                return PolicyViolation.NoViolation;
            }
            // The order of the checks decides the reported reason. "abc" is too short and lacks an
            // uppercase letter, but it returns NoUppercase because that check runs first.
            rex = new Regex(@"^.*[A-Z].*$");
            if (!rex.IsMatch(sPassword))
            {
                return PolicyViolation.NoUppercase;
            }
            rex = new Regex(@"^.*[a-z].*$");
            if (!rex.IsMatch(sPassword))
            {
                return PolicyViolation.NoLowercase;
            }
            rex = new Regex(@"^.*[0-9].*$");
            if (!rex.IsMatch(sPassword))
            {
                return PolicyViolation.NoDigit;
            }
            rex = new Regex(@"^.*[\#\$\%\&\(\)\*\+\,\-\.\/\:\;\<\=\>\?\[\]_\{\|\}].*$");
            if (!rex.IsMatch(sPassword))
            {
                return PolicyViolation.NoSpecialChar;
            }
            rex = new Regex(@"^.{8,10}$");
            if (!rex.IsMatch(sPassword))
            {
                return PolicyViolation.InvalidLength;
            }
            rex = new Regex(@"^[0-9a-zA-Z\#\$\%\&\(\)\*\+\,\-\.\/\:\;\<\=\>\?\[\]_\{\|\}]*$");
            if (!rex.IsMatch(sPassword))
            {
                return PolicyViolation.IllegalChararcter;
            }
            return PolicyViolation.Complexity;
        }


        public static String GetTxtPolicyViolation(PolicyViolation policyViolation)
        {
            // NoViolation has no case, so it yields null, as does any value the switch does not
            // list.
            String txt = null;
            switch (policyViolation)
            {
                case PolicyViolation.NoLowercase:
                    txt = "It does not contain any lower case.";
                    break;
                case PolicyViolation.NoUppercase:
                    txt = "It does not contain any upper case.";
                    break;
                case PolicyViolation.NoDigit:
                    txt = "It does not contain any digit.";
                    break;
                case PolicyViolation.NoSpecialChar:
                    txt = "It does not contain any special character.";
                    break;
                case PolicyViolation.IllegalChararcter:
                    txt = "It contains an invalid charater.";
                    break;
                case PolicyViolation.InvalidLength:
                    txt = "The length is invalid.";
                    break;
                case PolicyViolation.InvalidWhitespace:
                    txt = "It contains an invalid whitespace.";
                    break;
                case PolicyViolation.MultipleWhitespaces:
                    txt = "It contains multiple invalid whitespaces.";
                    break;
                case PolicyViolation.Complexity:
                    txt = "Not complex.";
                    break;
            }
            return txt;
        }

    }

}

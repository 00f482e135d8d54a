/*
 * Table-driven checks of Policy's user name and password rules, with one input per violation it
 * reports.
 */
using MELTELIO.SCADA.Commons.PasswordPolicy;
using Xunit;

namespace MELTELIO.SCADA.Tests;

public class PolicyTests
{
    /// <summary>
    /// "abc" fails on length alone, while "-abcd" has a valid length and characters but fails
    /// complexity.
    /// </summary>
    [Theory]
    [InlineData("ab c1", PolicyViolation.NoViolation)]
    [InlineData(" abcd", PolicyViolation.InvalidWhitespace)]
    [InlineData("ab  cd", PolicyViolation.MultipleWhitespaces)]
    [InlineData("ab_cd", PolicyViolation.IllegalChararcter)]
    [InlineData("abc", PolicyViolation.InvalidLength)]
    [InlineData("-abcd", PolicyViolation.Complexity)]
    public void UserName(string userName, PolicyViolation expected)
    {
        Assert.Equal(expected, Policy.IsUserNameValid(userName));
    }

    /// <summary>
    /// Each failing password differs from the valid one in a single point: 11 characters are too
    /// long, and a space is illegal.
    /// </summary>
    [Theory]
    [InlineData("Ab1#cdef", PolicyViolation.NoViolation)]
    [InlineData("ab1#cdef", PolicyViolation.NoUppercase)]
    [InlineData("AB1#CDEF", PolicyViolation.NoLowercase)]
    [InlineData("Abc#cdef", PolicyViolation.NoDigit)]
    [InlineData("Ab1ccdef", PolicyViolation.NoSpecialChar)]
    [InlineData("Ab1#cdefghi", PolicyViolation.InvalidLength)]
    [InlineData("Ab1#cd ef", PolicyViolation.IllegalChararcter)]
    public void Password(string password, PolicyViolation expected)
    {
        Assert.Equal(expected, Policy.IsPasswordValid(password));
    }
}

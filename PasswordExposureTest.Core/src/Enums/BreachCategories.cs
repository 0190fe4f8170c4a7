using System;

namespace PasswordExposureTest.Enums
{
    /// <summary>
    /// The kinds of data an identity was exposed with; combined as flags.
    /// </summary>
    [Flags]
    public enum BreachCategories
    {
        None = 0,
        Password = 1,
        Email = 2,
        Social = 4
    }
}

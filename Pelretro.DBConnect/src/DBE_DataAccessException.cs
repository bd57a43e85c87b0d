/*
 * Defines database error categories and a lookup that returns an error description matching a
 * caller-supplied predicate.
 */
namespace Pelretro.DBConnect
{
    using System;

    /// <summary>
    /// Each nonzero member is a distinct power of two, and Unknown is zero.
    /// </summary>
    public enum DBErrorTypes
    {
        Unknown = 0,
        ArithmeticException = 0x2,
        ConvertError = 0x4,
        StringRightTruncation = 8,
        ColumnFormatError = 0x10,
        ValidationError = 0x20,
        DynamicSqlError = 0x40
    }

    internal interface IErrorDescriptionList
    {
        ErrorDescription Find(Predicate<ErrorDescription> Predicate);
    }
}

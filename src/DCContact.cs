/// <summary>
/// Account types, from anonymous and registered through several named login kinds to generic Type1
/// to Type10, and a gender enum.
/// </summary>
public enum DCAccountType
{

    Anonymous,

    Registered,

    SianWeibo,

    QQ,

    TencentWeibo,

    ND91,

    Type1,

    Type2,

    Type3,

    Type4,

    Type5,

    Type6,

    Type7,

    Type8,

    Type9,

    Type10
}
public enum DCGender
{

    Unknown,

    Male,

    Female
}

/// <summary>
/// Account kinds. Only login by device id is defined here.
/// </summary>
public enum AccountType
{
    DEVICEID = 3
}

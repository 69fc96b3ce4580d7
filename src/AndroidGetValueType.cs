/// <summary>
/// Integer request codes for Android value lookups. One code is defined.
/// </summary>
public class AndroidGetValueType
{
    public const int HAS_LOCAL_IP = 1;
}

/// <summary>
/// Three resolution sizes, little, mid and big, valued 0 to 2 in that order.
/// </summary>
public enum ResolutionType
{
    little,
    mid,
    big
}

/// <summary>
/// Names four UI layers, valued 0 through 3 in declaration order from Bot to System.
/// </summary>
public enum E_UI_Layer
{
    Bot,
    Mid,
    Top,
    System
}

/// <summary>
/// Chooses which axes a joystick reads, and whether it is fixed, floating or dynamic.
/// </summary>
public enum AxisOptions { Both, Horizontal, Vertical }
public enum JoystickType { Fixed, Floating, Dynamic }

/// <summary>
/// The axis BackGroudRotate turns about.
/// </summary>
public enum RotateType
{
    rotateX,
    rotateY,
    rotateZ
}

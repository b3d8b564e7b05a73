/// <summary>
/// Two camera modes, with first person as the zero default.
/// </summary>
public enum CameraView
{
    FirstPerson,
    ThirdPerson
}

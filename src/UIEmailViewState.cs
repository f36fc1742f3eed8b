/// <summary>
/// Idle, sending, success and fail states for an e-mail view; Idle is zero.
/// </summary>
public enum UIEmailViewState
{
    Idle = 0,
    Sending,
    Success,
    Fail
}

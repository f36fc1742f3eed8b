/// <summary>
/// ARMarkerLostCommand for VuMarks. The payload is not read: it is an int in the map chain.
/// </summary>
public class VuMarkLostCommand : ARMarkerLostCommand
{
}

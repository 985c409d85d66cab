/// <summary>
/// Controls room 7: the same seagull hiding place as room 6, with its own r7_ flag.
/// </summary>
public class Room7Controller : Room6Controller
{
}

namespace DaldeLix.UXLib.Notifications
{
}

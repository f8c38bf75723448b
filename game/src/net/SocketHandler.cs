namespace net
{
    /// <summary>The type of GSocket's handler field, which nothing sets or reads.</summary>
    public class SocketHandler
    {
    }
}

public class SheepInputHandler : InputHandler
{
    /// <summary>
    /// The sheep's layer (the first user layer).
    /// </summary>
    public const int LAYER = 8;
}

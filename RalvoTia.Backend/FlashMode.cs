namespace RalvoTia.Backend
{
    /// <summary>
    /// The flash type byte: one flash for every sound, or each sound's own adaptive flash.
    /// </summary>
    public enum FlashMode
    {
        Single = 0,
        Animate = 1
    }
}

namespace Elneto.InsiteStudio
{
    /// <summary>
    /// A message and the resource key of the brush it is shown in.
    /// </summary>
    public class BackgroundMessages
    {
        public string Message { get; set; }

        public string ColorResourceName { get; set; }
    }
}

namespace Obsalin
{
    /// <summary>
    /// The host's account of this tool.
    /// </summary>
    public class Account
    {
        public string Code { get; set; }
        public int Id { get; set; }
    }
}

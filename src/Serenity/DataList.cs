/*
 * A plain pair of a URL and a name.
 */
namespace Serenity.Entities
{
    public class DataList
    {
        public string Url { get; set; }
        public string Name { get; set; }
    }
}

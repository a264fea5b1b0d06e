/*
 * Holds mutable, user-editable settings with defaults: phone formatting and filtering text, login
 * credentials, a flag for keeping only records that have a phone, three pairs of minimum and
 * maximum waits, URL filter text and a counter.
 */
namespace Obsalin
{
    public class AppSettings
    {

        /// <summary>
        /// The default is a digit pattern split by hyphens into groups of 2, 8 and 1.
        /// </summary>
        public string PhoneFormat 
        { 
            get; 
            set; 
        } = "11-11111111-1";

        public string FilterPhoneInitial
        {
            get;
            set;
        } = "1234567890";

        public string Username { get; set; } = "";
        public string Password { get; set; } = "";

        public bool IsSaveOnlyHasPhone { get; set; }
        /// <summary>
        /// Each Min/Max pair defaults to 1 and 5, and no check here keeps Min at or below Max.
        /// </summary>
        public int IntervalListMin { get; set; } = 1;
        public int IntervalListMax { get; set; } = 5;
        public int IntervalNextPageMin { get; set; } = 1;
        public int IntervalNextPageMax { get; set; } = 5;
        public int IntervalDetailMin { get; set; } = 1;
        public int IntervalDetailMax { get; set; } = 5;
        public string FilterUrls { get; set; } = "";
        public int Req { get; set; }
    }

}

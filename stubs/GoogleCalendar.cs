// Stand-in for the Google Calendar API's event data: the creator that the scripts read.
namespace Google.Apis.Calendar.v3.Data
{
    public class Event
    {
        public class CreatorData
        {
            public string DisplayName { get; set; }
            public string Email { get; set; }
        }
    }
}

/*
 * Defines the JSON shape of a user record for Newtonsoft.Json deserialization: the root's "data"
 * member maps to UserData, and the lowercase snake_case property names in the nested classes match
 * the JSON keys by name without attributes.
 */
using Newtonsoft.Json;

namespace Obsalin
{
    public class ZooplaCoUkUser
    {
        [JsonProperty("data")]
        public ZooplaCoUkUserData UserData { get; set; }
    }

    public class ZooplaCoUkUserData
    {
        public string about { get; set; }
        public bool anonymous { get; set; }
        public bool has_phone { get; set; }
        public int id { get; set; }
        public ZooplaCoUkUserImages[] images { get; set; }
        public bool is_banned { get; set; }
        public bool is_business { get; set; }
        public bool is_phone_visible { get; set; }
        public string lang { get; set; }
        /// <summary>
        /// Typed as object, so Json.NET keeps whatever this key holds as a JToken or primitive
        /// value instead of a typed class.
        /// </summary>
        public object locations { get; set; }
        public string name { get; set; }
        public bool name_provided { get; set; }
        public string phone { get; set; }
        public ZooplaCoUkShowroomAddress showroom_address { get; set; }
        public string verification_status { get; set; }
    }

    public class ZooplaCoUkUserImages
    {
        public string id { get; set; }
        public string url { get; set; }
    }

    public class ZooplaCoUkShowroomAddress
    {
        public string address { get; set; }
        public string city { get; set; }
        public string zip_code { get; set; }
    }
}

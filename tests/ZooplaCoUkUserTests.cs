/*
 * Deserializes a user record wrapped in a data object and checks its number, text, flag, array and
 * nested object fields.
 */
using Newtonsoft.Json;
using Xunit;

namespace Obsalin.Tests
{
    public class ZooplaCoUkUserTests
    {
        [Fact]
        public void UserRecordReadsFromJson()
        {
            var json = "{\"data\": {\"id\": 42, \"name\": \"Ann\", \"has_phone\": true, \"phone\": \"0412\", \"images\": [{\"id\": \"i1\", \"url\": \"http://127.0.0.1/1.jpg\"}], \"showroom_address\": {\"address\": \"1 Main St\", \"city\": \"Perth\"}}}";

            // UserData is the object under the data key.
            var user = JsonConvert.DeserializeObject<ZooplaCoUkUser>(json).UserData;

            Assert.Equal(42, user.id);
            Assert.Equal("Ann", user.name);
            Assert.True(user.has_phone);
            Assert.Equal("0412", user.phone);
            Assert.Equal("http://127.0.0.1/1.jpg", user.images[0].url);
            Assert.Equal("Perth", user.showroom_address.city);
        }
    }
}

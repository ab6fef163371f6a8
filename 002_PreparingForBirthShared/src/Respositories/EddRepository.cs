/*
 * Parses three DateTime values from the keys DateTimeStart, DateTimeEnd and LastModified using
 * DateTime.Parse, which follows the current culture's date format. ShowEmailInEdd returns a
 * constant false.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PreparingForBirth.Shared.Respositories
{
    public class EddRepository
    {
        private DateTime _dateTimeStart;
        private DateTime _dateTimeEnd;
        private DateTime _lastModified;

        public EddRepository(string json)
        {
            JObject config = JObject.Parse(json);

            _dateTimeStart = DateTime.Parse(config["DateTimeStart"].ToString());
            _dateTimeEnd = DateTime.Parse(config["DateTimeEnd"].ToString());
            _lastModified = DateTime.Parse(config["LastModified"].ToString());
        }

        public bool ShowEmailInEdd()
        {
            return false;
        }
    }
}

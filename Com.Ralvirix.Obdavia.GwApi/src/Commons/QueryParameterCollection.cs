/*
 * Collects query pairs in the HttpUtility collection, whose ToString URL-encodes them as
 * name=value joined by '&'. Repeated names produce repeated pairs.
 */
using System.Collections.Specialized;
using System.Web;

namespace Com.Ralvirix.Obdavia.GwApi.Commons
{
    public class QueryParameterCollection
    {
        private NameValueCollection _nameValues = HttpUtility.ParseQueryString(string.Empty);

        public void Add(string name, string value)
        {
            _nameValues.Add(name, value);
        }

        public override string ToString()
        {
            return _nameValues.ToString();
        }

    }
}

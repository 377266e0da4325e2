// STAND-IN for the maker's ad service client, which can't be had here. Ad services are not
// rebuilt: it offers no ads, which only lets C_Adwords run.
using System.Data;

namespace C_QuasaRoPublic.WebServiceLicense
{
    public class WebServiceLicense
    {
        public int Timeout { get; set; }

        /// <summary>No ad data set is offered.</summary>
        public DataSet GetAdwordsInfo(string data)
        {
            return null;
        }
    }
}

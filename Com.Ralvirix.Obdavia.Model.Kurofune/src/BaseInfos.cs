/*
 * Holds a list of error messages for result classes to inherit; the list stays null until a caller
 * assigns it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;

namespace Com.Ralvirix.Obdavia.Model.Kurofune
{
    public class BaseInfos
    {
	    private List<KurofuneErrorMessage> errors;
	    
	    public List<KurofuneErrorMessage> Errors
	    {
		    get { return errors; }
		    set { errors = value; }
	    }
	    
    }
}

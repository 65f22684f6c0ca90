/*
 * Adds a calibration list to the inherited error list, plus a lookup that reports whether any
 * entry matches a product ID, ignoring case.
 */
using System;
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Kurofune;
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;


namespace Com.Ralvirix.Obdavia.Model.Kurofune
{
    public class CalibrationResult : BaseInfos
    {
	    private List<CalibrationInfo> calibrationList;

	    public List<CalibrationInfo> CalibrationList
	    {
		    get { return calibrationList; }
		    set { calibrationList = value; }
	    }

	    public bool IsExisted(String producId)
	    {
		    // A null or empty list, or a null or empty ID, returns false before the search runs.
		    if (CalibrationList == null || CalibrationList.Count == 0 || string.IsNullOrEmpty(producId))
		    {
			    return false;
		    }

		    return CalibrationList.Find(delegate (CalibrationInfo x)
		    {
			    return x.ProductID.ToLower().Equals(producId.ToLower());
		    }) != null;
	    }
    }
}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.trays;
using Com.Ralvirix.Obdavia.GwApi.Commons;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Com.Ralvirix.Obdavia.GwApi.Utils;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.SettingsInfo
{
    /// <summary>
    /// Reads and writes custom papers through the settingsInfo endpoint and uses the trays API to
    /// fill in which trays each paper is assigned to.
    /// </summary>
    public class SettingsInfoApi : ApiProviderBase, ISettingsInfoApi
    {
        private static readonly string RequestUri = $"/rws/property/paper/settingsInfo";
        /// <summary>
        /// Needed only to fill in tray assignments after a read.
        /// </summary>
        private ITraysApi _traysApi;

        /// <summary>
        /// Set up Information API
        /// </summary>
        /// <param name="connectionInfo">GW API connection information</param>
        public SettingsInfoApi(ConnectionInfo connectionInfo, ITraysApi traysApi) : base(connectionInfo)
        {
            this._traysApi = traysApi;
        }

        #region test update

        /// <summary>
        /// The key embeds the ticks at type initialization, so it is fixed for the process lifetime
        /// but differs between runs.
        /// </summary>
        private static readonly Dictionary<string, string> DummyPutData = new Dictionary<string, string>() { { $"dummy_key_{DateTime.Now.Ticks}", "dummy_value" } };

        /// <summary>
        /// Checks whether or not setting a setting-information is possible
        /// </summary>
        public void TestUpdate()
        {
            // Sends a PUT with an unknown key to probe write access without changing a paper.
            try
            {
                this.Put(RequestUri, DummyPutData);
            }
            catch (GwApiException e)
            {
                // A bad-request reply means the write reached the server and was rejected only for
                // its content, so updating is possible; any other API error is passed on.
                if (e is GwBadRequestException)
                {
                    return;
                }
                throw;
            }
        }
        #endregion // test update

        #region  Get

        /// <summary>
        /// Obtains npaper information that was specified by argument
        /// </summary>
        /// <param name="customPaperId">custom paper ID</param>
        /// <returns>custom paper information</returns>
        public CustomPaperPayload GetCustomPaper(string customPaperId)
        {
            // An empty ID is rejected here too, not only null.
            if (string.IsNullOrEmpty(customPaperId))
            {
                throw new ArgumentNullException("CustomPaperId is Null.");
            }


            QueryParameterCollection queryParams = new QueryParameterCollection();
            queryParams.Add("storage", Storage.Mfp.GetAttributeOfType<EnumMemberAttribute>().Value);
            queryParams.Add("customPaperId", customPaperId);
            var papers = this.GetCustomPapers<CustomPaperPayload>(queryParams)?.ToList();

            // An empty or null list yields null, so the not-found exception below covers both.
            var result = this.SetCustomPaperAssignTraysAddtion(papers)?.FirstOrDefault();
            if (result == null)
            {
                throw new GwNotFoundException(customPaperId);
            }
            return result;
        }

        /// <summary>
        /// Acquisition of paper information (some) that is allocated to the tray
        /// </summary>
        /// <param name="tray">Target tray</param>
        /// <returns>Paper information (personal information only)</returns>
        public CustomPaperPayload GetCustomPaper(MediaTray tray)
        {
            // Not restricted to MFP storage and no tray assignments are filled in, unlike the ID
            // lookup.
            QueryParameterCollection queryParams = new QueryParameterCollection();
            queryParams.Add("tray", tray.GetAttributeOfType<EnumMemberAttribute>().Value);
            var papers = this.GetCustomPapers<CustomPaperPayload>(queryParams)?.ToList();

            if (papers == null)
            {
                return null;
            }

            // Null when the list is empty.
            return papers.FirstOrDefault();
        }

        /// <summary>
        /// Getting custom paper
        /// </summary>
        /// <param name="queryParams">Conditions used for acquisition</param>
        /// <returns>Custom paper</returns>
        private IEnumerable<T> GetCustomPapers<T>(QueryParameterCollection queryParams)
        {
            // acquisition
            var first = this.Get<SettingsInfoResponsePayload<T>>(RequestUri, queryParams);
            // Null if the first page has no papers; a later page with papers would then fail on
            // AddRange.
            var customPapers = first.CustomPapers?.ToList();

            // If next link address is set, then pull paging
            while (!string.IsNullOrEmpty(first.NextLink))
            {
                // Next pages are fetched by the link alone, without the original query parameters.
                first = this.Get<SettingsInfoResponsePayload<T>>(first.NextLink);
                if (first.CustomPapers == null)
                {
                    // A page without papers ends paging even if it carries a further link.
                    break;
                }

                customPapers.AddRange(first.CustomPapers);
            }
            return customPapers;
        }

        /// <summary>
        /// Acquire all custom paper registered with the host.
        /// </summary>
        /// <returns>paper information</returns>
        public IEnumerable<CustomPaperPayload> GetCustomPapers(int maxPaperCount)
        {
            // Requests IDs custom_1 through custom_N; for maxPaperCount 3 the range is custom_1 to
            // custom_3.
            QueryParameterCollection queryParams = new QueryParameterCollection();
            queryParams.Add("storage", Storage.Mfp.GetAttributeOfType<EnumMemberAttribute>().Value);
            queryParams.Add("offset", "custom_1");
            queryParams.Add("end_point", $"custom_{maxPaperCount.ToString()}");

            var papers = this.GetCustomPapers<CustomPaperPayload>(queryParams)?.ToList();
            var result = this.SetCustomPaperAssignTraysAddtion(papers)?.ToList();

            return result ?? new List<CustomPaperPayload>();
        }

        /// <summary>
        /// Automatically creates the custom paper ID used to create the custom paper.
        /// </summary>
        /// <param name="maxPaperCount">Maximum number of custom papers</param>
        /// <returns>Custom paper ID</returns>
        private string CustomPaperIdGenerator(int maxPaperCount)
        {
            // Candidate numbers 1..maxPaperCount, already in ascending order.
            int[] allRange = Enumerable.Range(1, maxPaperCount).OrderBy(x => x).ToArray();

            // Every returned ID must have the form custom_<number>, or int.Parse throws.
            int[] customPaperIds = this.GetCustomPapers(maxPaperCount)
                .Select(x => int.Parse(x.CustomPaperId.Replace("custom_", "")))
                .OrderBy(x => x).ToArray();

            // Picks the lowest free number; with custom_1 and custom_3 in use and a maximum of 5,
            // the new ID is custom_2. Zero means no number in 1..N is free.
            int id = allRange.FirstOrDefault(x => customPaperIds.Contains(x) == false);
            if(id == 0)
            {
                throw new GwCatalogFullException(maxPaperCount);
            }

            return $"custom_{id}";
        }

        #endregion // Get

        #region  Create, Update, Delete

        /// <summary>
        /// Create, Update and Delete
        /// </summary>
        /// <param name="customPaper">Custom Paper</param>
        /// <param name="advancedInfo">Advanced Information Retention</param>
        public void CreateCustomPaper(CustomPaperPayload customPaper, int maxPaperCount, bool advancedInfo)
        {
            // Overwrites any ID the caller set, which also makes the argument carry the new ID
            // after the call.
            customPaper.CustomPaperId = this.CustomPaperIdGenerator(maxPaperCount);
            this.CreateUpdateDeleteCustomPaper(customPaper, advancedInfo);
        }

        /// <summary>
        /// Create, Update and Delete
        /// </summary>
        /// <param name="customPaper">Custom Paper</param>
        /// <param name="advancedInfo">Advanced Information Retention</param>
        public void UpdateCustomPaper(CustomPaperPayload customPaper, bool advancedInfo)
        {
            this.CreateUpdateDeleteCustomPaper(customPaper, advancedInfo);
        }

        /// <summary>
        /// Create, Update and Delete
        /// </summary>
        /// <param name="customPaperId">The ID of the custom paper to be deleted</param>
        /// <param name="advancedInfo">Advanced Information Retention</param>
        public void DeleteCustomPaper(string customPaperId, bool advancedInfo)
        {
            if (string.IsNullOrEmpty(customPaperId))
            {
                throw new ArgumentNullException("CustomPaperId is Null.");
            }

            // A payload carrying only the ID is how a delete is sent; the other properties stay
            // null and most are omitted.
            this.CreateUpdateDeleteCustomPaper(new CustomPaperPayload { CustomPaperId = customPaperId }, advancedInfo);
        }

        /// <summary>
        /// Create, Update and Delete
        /// </summary>
        /// <param name="customPaper">Custom paper setting information</param>
        /// <param name="advancedInfo">Advanced Information Retention</param>
        private void CreateUpdateDeleteCustomPaper(CustomPaperPayload customPaper, bool advancedInfo)
        {
            // HTTP Packet Creation
            var postPaperInfo = new SettingsInfoRequestPayload<CustomPaperPayload>
            {
                CustomPapers = new List<CustomPaperPayload>() { customPaper },
                AdvancedInfo = advancedInfo
            };

            // Register paper information
            this.Put(RequestUri, postPaperInfo);
        }

        #endregion // Create Update and Delete

        #region Assign, Unassign

        /// <summary>
        /// Assign paper to the tray
        /// </summary>
        /// <param name="customPaperId">custom paper ID</param>
        /// <param name="tray">Target tray</param>
        /// <param name="advancedInfo">Advanced Information Retention</param>
        public void AssignCustomPaperToTray(string customPaperId, MediaTray tray, bool advancedInfo)
        {
            if (string.IsNullOrEmpty(customPaperId))
            {
                throw new ArgumentNullException("CustomPaperId is Null.");
            }

            // The same PUT as create/update, but with an element that carries only the ID and one
            // tray.
            var postPaperInfo = new SettingsInfoRequestPayload<AssignCustomPaperToTrayPayload>
            {
                CustomPapers = new List<AssignCustomPaperToTrayPayload>
                {
                    new AssignCustomPaperToTrayPayload
                    {
                        CustomPaperId = customPaperId,
                        Tray = tray
                    }
                },
                AdvancedInfo = advancedInfo
            };

            this.Put(RequestUri, postPaperInfo);
        }

        /// <summary>
        /// Unassign the designated tray
        /// </summary>
        /// <param name="tray">Unassign tray Designation System name</param>
        /// <param name="advancedInfo">Advanced Information Retention</param>
        public void UnAssignCustomPaperToTray(MediaTray tray, bool advancedInfo)
        {
            QueryParameterCollection queryParams = new QueryParameterCollection();
            queryParams.Add("tray", tray.GetAttributeOfType<EnumMemberAttribute>().Value);
            // Boolean.ToString gives "True", so it is lowercased to "true" for the query.
            queryParams.Add("manual", true.ToString().ToLower());
            // The current manual assignment for the tray is read first and PUT back as is; the
            // server is left to treat that as unassigning.
            SettingsInfoResponsePayload<AssignCustomPaperToTrayPayload> data = this.Get<SettingsInfoResponsePayload<AssignCustomPaperToTrayPayload>>(RequestUri, queryParams);
            SettingsInfoRequestPayload<AssignCustomPaperToTrayPayload> postPaperInfo = new SettingsInfoRequestPayload<AssignCustomPaperToTrayPayload>
            {
                CustomPapers = data.CustomPapers,
                AdvancedInfo = advancedInfo
            };

            this.Put(RequestUri, postPaperInfo);
        }
        #endregion // Assign, Unassign

        #region Custom paper assignment It is a process to set up the trays information

        /// <summary>
        /// Custom paper assignment information is set up.
        /// </summary>
        /// <param name="customPapers">Custom paper</param>
        /// <returns>Custom paper</returns>
        private IEnumerable<CustomPaperPayload> SetCustomPaperAssignTraysAddtion(IEnumerable<CustomPaperPayload> customPapers)
        {
            // Null passes through so callers' null-conditional chains keep working.
            if(customPapers == null)
            {
                return customPapers;
            }

            // Tray acquisition
            var trays = this._traysApi.GetTrays()
                .InputTrays.Where(x => x.PaperTypeDetail.CustomPaperInfo != null && customPapers.Any(y => y.CustomPaperId == x.PaperTypeDetail.Type));

            // The custom paper previously assigned to the tray is acquired from the tray information.
            foreach (var customPaperIdsGroup in trays.GroupBy(x => x.PaperTypeDetail.Type))
            {
                // Always found because the trays were filtered to IDs present in the list.
                var customPaper = customPapers.FirstOrDefault(x => x.CustomPaperId == customPaperIdsGroup.Key);
                // Replaces any Tray value from the response with all trays currently holding this
                // paper; papers with no tray keep what they had.
                customPaper.Tray = customPaperIdsGroup.Select(x => x.Name).ToList();
            }

            return customPapers;
        }
        #endregion // Custom paper assignment It is a process to set up the trays information
    }
}

using Logging;
using Newtonsoft.Json;
using PasswordExposureTest.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PasswordExposureTest.Core
{
    /// <summary>
    /// Built once from a deserialized server reply; the identity map and the breach map are filled
    /// only during construction.
    /// </summary>
    public class ExposedData
    {
        /// <summary>
        /// Holds the exposure data parsed into our data structure
        /// key - identity key = firstname#lastname or email, in lower case
        /// value - Tuple indicating the breach categories and the latest breach ID which corresponds to the identity. 
        /// </summary>
        private readonly Dictionary<string, Tuple<BreachCategories, string>> exposedDataEntries;

        /// <summary>
        /// Holds a dictionary of breach headers and their timestamps (Breach id + timestamp)
        /// key - breachID
        /// value - tuple indicating the breach timestamp and header - for example - [monster.com-breach2008], {timestamp, "Bad guy stole our passwords"}
        /// </summary>
        private readonly SortedDictionary<string, Tuple<DateTime, string>> breachDescriptionsAndTimeStamps;

        public Dictionary<string, Tuple<BreachCategories, string>> ExposedDataEntries
        {
            get { return exposedDataEntries; }
        }

        public int TotalEntries { get { return exposedDataEntries.Count; } }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="exposedDataObject">the deserialized password exposure data returned from server</param>
        public ExposedData(object exposedDataObject)
        {
            exposedDataEntries = new Dictionary<string, Tuple<BreachCategories, string>>();
            breachDescriptionsAndTimeStamps = new SortedDictionary<string, Tuple<DateTime, string>>();
            // Errors are logged, not rethrown, so a caller can receive an object holding only part
            // of the data, or none.
            try
            {
                ExtractDataFromJsonObject(exposedDataObject);
                LogManager.Instance.InfoFormat("Found {0} identities, {1} breaches",
                       exposedDataEntries.Count, breachDescriptionsAndTimeStamps.Count);
            }
            catch (Exception ex)
            {
                LogManager.Instance.ErrorFormat("Error extracting data from server:{0}", ex.Message);
            }
        }

        /// <summary>
        /// Gets the breach date and header corresponding to the breach id
        /// </summary>
        /// <param name="descriptionId">the ID</param>
        public Tuple<DateTime, string> GetBreachDescriptionAndTimeStamp(string descriptionId)
        {
            Tuple<DateTime, string> headerAndTimeStamp = null;
            // Returns null when the id is unknown or null; TryGetValue on a null key throws
            // ArgumentNullException.
            breachDescriptionsAndTimeStamps.TryGetValue(descriptionId, out headerAndTimeStamp);
            return headerAndTimeStamp;
        }

        /// <summary>
        /// Reads a saved server reply from disk and parses it the same way as the constructor; a
        /// missing file or null result is logged and skipped.
        /// </summary>
        private void ExtractDataFromFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                LogManager.Instance.Error(filePath + " does not exist");
                return;
            }

            try
            {
                using (StreamReader sr = new StreamReader(filePath))
                {
                    object exposedDataObject = new JsonSerializer().Deserialize(sr, typeof(object));

                    if (exposedDataObject == null)
                    {
                        LogManager.Instance.Error("Error deserializing " + filePath);
                        return;
                    }

                    ExtractDataFromJsonObject(exposedDataObject);
                }

                LogManager.Instance.InfoFormat("Found {0} identities, {1} breaches",
                        exposedDataEntries.Count, breachDescriptionsAndTimeStamps.Count);
            }
            catch (Exception ex)
            {
                LogManager.Instance.ErrorFormat("Error parsing data from {0}, error:{1}",
                        filePath, ex.Message);
            }
        }

        /// <summary>
        /// Converts the JSON text deserialized object into our object and populates in either email or firstname/lastname dictionary.
        /// </summary>
        /// <remarks>
        /// we are using dynamic so that it can access members via PropertyNames easily and we don't have to worry about creating class 
        /// definitions which need to be updated later on if the server returns new property names.
        /// </remarks>
        private void ExtractDataFromJsonObject(dynamic jsonObject)
        {
            // A missing or non-array identities member yields null here and is logged as no
            // identities rather than failing.
            IEnumerable<object> identities = (jsonObject.identities as IEnumerable)?.OfType<object>();
            object domainName = jsonObject.request?.domain?.ToString();
            if (identities == null)
            {
                LogManager.Instance.Info(string.Format("Found no identities for domain {0}", domainName));
                return;
            }
            else
            {
                // Count enumerates the filtered sequence once more before the loop walks it again.
                LogManager.Instance.Info(string.Format("Found {0} identities for domain {1}", identities.Count(), domainName));
            }

            foreach (var identity in identities)
            {
                // Any identity with an email property goes down the e-mail path, even if it also
                // has names; an empty email is then rejected rather than falling back to names.
                if (((dynamic)identity).email != null)
                {
                    ParseEmailIdentity(identity);
                }
                else
                {
                    ParseGeneralIdentity(identity);
                }
            }
        }

        private void ParseEmailIdentity(object identity)
        {
            string email = ((dynamic)identity).email?.ToString();
            if (string.IsNullOrEmpty(email))
            {
                LogManager.Instance.Error("Email not present for identity");
                return;
            }

            AddIdentityEntry(identity, email);
        }

        /// <summary>
        /// Adds identity entry in the breaches and pages dictionary
        /// </summary>
        private void AddIdentityEntry(object identity, string identityKey)
        {
            Tuple<BreachCategories, string> breachCategoriesAndBreachIdsTuple = null;
            if (((dynamic)identity).breaches != null)
            {
                breachCategoriesAndBreachIdsTuple = ParseBreachDataFromIdentity(identity);
            }

            if (((dynamic)identity).pages != null)
            {
                if (breachCategoriesAndBreachIdsTuple != null)
                {
                    // Pages mark an identity as socially exposed; the flag is OR-ed in so
                    // categories and the latest breach id from breaches are kept.
                    breachCategoriesAndBreachIdsTuple = new Tuple<BreachCategories, string>
                            (breachCategoriesAndBreachIdsTuple.Item1 | BreachCategories.Social, breachCategoriesAndBreachIdsTuple.Item2);
                }
                else
                {
                    // An identity with pages but no breaches gets a null breach id, so callers of
                    // GetBreachDescriptionAndTimeStamp must handle a null id.
                    breachCategoriesAndBreachIdsTuple = new Tuple<BreachCategories, string>(BreachCategories.Social, null);
                }
            }

            // Identities with neither breaches nor pages are left out, so TotalEntries counts only
            // exposed identities.
            if (breachCategoriesAndBreachIdsTuple != null)
            {
                // Two identities that differ only in letter case, or a repeated e-mail, are one
                // entry with the categories of both and the later of their latest breaches.
                string key = identityKey.ToLowerInvariant();
                Tuple<BreachCategories, string> earlier;
                if (exposedDataEntries.TryGetValue(key, out earlier))
                {
                    string latestBreachId = breachCategoriesAndBreachIdsTuple.Item2;
                    if (latestBreachId == null || (earlier.Item2 != null
                            && GetBreachDescriptionAndTimeStamp(earlier.Item2).Item1 > GetBreachDescriptionAndTimeStamp(latestBreachId).Item1))
                    {
                        latestBreachId = earlier.Item2;
                    }
                    breachCategoriesAndBreachIdsTuple = new Tuple<BreachCategories, string>(earlier.Item1 | breachCategoriesAndBreachIdsTuple.Item1, latestBreachId);
                }
                exposedDataEntries[key] = breachCategoriesAndBreachIdsTuple;
            }
        }

        private void ParseGeneralIdentity(object identity)
        {
            string firstname = ((dynamic)identity).firstName?.ToString();
            string lastname = ((dynamic)identity).lastName?.ToString();

            if (string.IsNullOrEmpty(firstname) || string.IsNullOrEmpty(lastname))
            {
                LogManager.Instance.Error("First name or last name not present for identity");
                return;
            }

            // The key is "firstname#lastname", lower-cased in AddIdentityEntry; for example "Ann"
            // and "Lee" give "ann#lee".
            AddIdentityEntry(identity, string.Format("{0}#{1}", firstname, lastname));
        }

        /// <summary>
        /// Parses breaches submitted by server, adds breach description and breach timestamp
        /// </summary>
        /// <param name="identity">The json object which was returned from server</param>
        /// <returns>a tuple showing BreachCategories which were breached - password, email, social, and the latest breach id</returns>
        private Tuple<BreachCategories, string> ParseBreachDataFromIdentity(object identity)
        {
            // This cast assumes breaches is enumerable; a non-null scalar value gives null here
            // and OfType throws, unlike the null-conditional form used for identities.
            IEnumerable<Object> breaches = (((dynamic)identity).breaches as IEnumerable).OfType<Object>();
            DateTime latestBreachDate = DateTime.MinValue;
            string latestBreachId = null;
            BreachCategories breachCategories = BreachCategories.None;
            foreach (dynamic breach in breaches)
            {
                /**
                 * NOTE: When modifications are made to the breaches without accompanying changes to the name, we check the modified date
                 * to get the latest modified breach.
                 */
                if (breach.description == null || breach.name == null || breach.dataClasses == null || breach.modifiedDate == null)
                {
                    //invalid breach data. Just return
                    LogManager.Instance.ErrorFormat("Breach data not found for {0}", identity.ToString());
                    // One incomplete breach drops the whole identity, because AddIdentityEntry
                    // then sees null and adds nothing unless the identity also has pages, in which
                    // case it is recorded as Social only.
                    return null;
                }

                //we assume that if the data contains the following, its a new kind of a breach. May not be exhaustive.
                string dataClasses = breach.dataClasses.ToString().ToLowerInvariant();
                // These are substring tests on the whole dataClasses text, so "passwords" or
                // "email addresses" also match, and one breach can set several flags.
                if (dataClasses.Contains("password"))
                {
                    breachCategories |= BreachCategories.Password;
                }
                if (dataClasses.Contains("email") || dataClasses.Contains("phone"))
                {
                    breachCategories |= BreachCategories.Email;
                }
                //non-email accounts are often stuffed too and so this bucket covers all the non-email breach categories.
                if (dataClasses.Contains("names") || dataClasses.Contains("social"))
                {
                    breachCategories |= BreachCategories.Social;
                }

                string breachIdAsString = breach.name.ToString();
                // DateTime.Parse uses the current culture, so a modifiedDate text that does not
                // parse throws here and the exception reaches the constructor's catch, leaving the
                // entries gathered before that point in place.
                DateTime compromisedDate = DateTime.Parse(breach.modifiedDate.ToString());
                // The first description and date seen for a breach name win; later identities
                // listing the same breach with a newer modifiedDate do not replace the stored
                // entry.
                if (!breachDescriptionsAndTimeStamps.ContainsKey(breachIdAsString))
                {
                    breachDescriptionsAndTimeStamps.Add(breachIdAsString, new Tuple<DateTime, string>(
                            compromisedDate, ServerDataHelper.StripHtmlFromString(breach.description.ToString())));
                }

                // Strict less-than keeps the first breach seen when two share the same modified
                // date; a breach dated exactly DateTime.MinValue never becomes the latest, so the
                // id can stay null.
                if (latestBreachDate < compromisedDate)
                {
                    latestBreachDate = compromisedDate;
                    latestBreachId = breachIdAsString;
                }
            }

            return new Tuple<BreachCategories, string>(breachCategories, latestBreachId);
        }
    }
}

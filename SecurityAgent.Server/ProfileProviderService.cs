#pragma warning disable 1591
#pragma warning disable 1587

using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using FennoLia;
using FennoLia.Entities;

namespace SecurityAgent
{
    /// <summary>
    /// This is the implementation for the ProfileProviderService.
    /// </summary>
    public class ProfileProviderService : IProfileProviderService
    {
        /// <summary>
        /// Deletes the profiles which are inactive. 
        /// That is, the users lastactivitydate is less than a given date.
        /// </summary>
        /// <param name="applicationKey">The application key.</param>
        /// <param name="operatorToken">The operator token.</param>
        /// <param name="userInactiveSinceDate"> Users who have not signed in since this date will be considered inactive.</param>
        /// <returns>The number of profiles deleted.</returns>
        [RequireAdminAccess, SecurityExceptionHandler]
        public int DeleteInactiveProfiles(string applicationKey, string operatorToken, DateTime userInactiveSinceDate)
        {
            return DeleteProfiles(GetInactiveProfileData(applicationKey, userInactiveSinceDate));
        }

        /// <summary>
        /// Deletes the profiles for the supplied usernames.
        /// </summary>
        /// <param name="applicationKey">The application key.</param>
        /// <param name="operatorToken">The operator token.</param>
        /// <param name="usernames">The usernames of the profiles to delete.</param>
        /// <returns>The number of profiles deleted.</returns>
        [RequireAdminAccess, SecurityExceptionHandler]
        public int DeleteProfilesByUsername(string applicationKey, string operatorToken, string[] usernames)
        {
            return DeleteProfiles(from username in usernames
                                  select Repository.GetUserProfileData(new Guid(applicationKey), username));
        }

        /// <summary>
        /// Gets the inactive profiles by the first chars of the username.
        /// </summary>
        /// <param name="applicationKey">The application key.</param>
        /// <param name="operatorToken">The operator token.</param>
        /// <param name="userInactiveSinceDate">The user inactive since date.</param>
        /// <param name="usernameToMatch">The username to match.</param>
        /// <param name="pageIndex">Index of the page (1 based).</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="totalRecords">The total records.</param>
        /// <returns>List of profiles matching the criteria.</returns>
        [RequireAdminAccess, SecurityExceptionHandler]
        public List<ProfileInfo> FindInactiveProfilesByUserName(string applicationKey, string operatorToken, string usernameToMatch, System.DateTime userInactiveSinceDate, int pageIndex, int pageSize, out int totalRecords)
        {
            return GetProfilePage(from p in GetInactiveProfileData(applicationKey, userInactiveSinceDate)
                                  where p.UserName.StartsWith(usernameToMatch, StringComparison.OrdinalIgnoreCase)
                                  select p, pageIndex, pageSize, out totalRecords);
        }

        /// <summary>
        /// Gets the profiles by the first chars of the username.
        /// </summary>
        /// <param name="applicationKey">The application key.</param>
        /// <param name="operatorToken">The operator token.</param>
        /// <param name="usernameToMatch">The username to match.</param>
        /// <param name="pageIndex">Index of the page (1 based).</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="totalRecords">The total records.</param>
        /// <returns>List of profiles matching the criteria.</returns>
        [RequireAdminOrSelfAccess, SecurityExceptionHandler]
        public List<ProfileInfo> FindProfilesByUserName(string applicationKey, string operatorToken, string usernameToMatch, int pageIndex, int pageSize, out int totalRecords)
        {
            return GetProfilePage(from p in Repository.GetApplicationProfileData(new Guid(applicationKey))
                                  where p.UserName.StartsWith(usernameToMatch, StringComparison.OrdinalIgnoreCase)
                                  select p, pageIndex, pageSize, out totalRecords);
        }

        /// <summary>
        /// Gets an collection of all the inactive profiles.
        /// </summary>
        /// <param name="applicationKey">The application key.</param>
        /// <param name="operatorToken">The operator token.</param>
        /// <param name="userInactiveSinceDate">Users who have not signed in since this date will be considered inactive.</param>
        /// <param name="pageIndex">The page index.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="totalRecords">The total records.</param>
        /// <returns>A collection of profile meta data information for all inactive users.</returns>
        [RequireAdminAccess, SecurityExceptionHandler]
        public List<ProfileInfo> GetAllInactiveProfiles(string applicationKey, string operatorToken, DateTime userInactiveSinceDate, int pageIndex, int pageSize, out int totalRecords)
        {
            return GetProfilePage(GetInactiveProfileData(applicationKey, userInactiveSinceDate), pageIndex, pageSize, out totalRecords);
        }

        /// <summary>
        /// Retrieves a collection of Profile information for the ApplicationKey specified
        /// </summary>
        /// <param name="applicationKey">The application key.</param>
        /// <param name="operatorToken">The operator token.</param>
        /// <param name="pageIndex">Index of the page (1 based).</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="totalRecords">The total records.</param>
        /// <returns>A list of profile information.</returns>
        [RequireAdminAccess, SecurityExceptionHandler]
        public List<ProfileInfo> GetAllProfiles(string applicationKey, string operatorToken, int pageIndex, int pageSize, out int totalRecords)
        {
            return GetProfilePage(Repository.GetApplicationProfileData(new Guid(applicationKey)), pageIndex, pageSize, out totalRecords);
        }

        /// <summary>
        /// Gets the number of profiles in which are inactive. 
        /// That is, the users lastactivitydate is less than a given date.
        /// </summary>
        /// <param name="applicationKey">The application key.</param>
        /// <param name="operatorToken">The operator token.</param>
        /// <param name="userInactiveSinceDate"> Users who have not signed in since this date will be considered inactive.</param>
        /// <returns>The number of inactive profiles.</returns>
        [RequireAdminAccess, SecurityExceptionHandler]
        public int GetNumberOfInactiveProfiles(string applicationKey, string operatorToken, DateTime userInactiveSinceDate)
        {
            return GetInactiveProfileData(applicationKey, userInactiveSinceDate).Count();
        }

        /// <summary>
        /// Gets the profile specific values based upon the User's User Token and the User's UserName
        /// </summary>
        /// <param name="applicationKey">The application key.</param>
        /// <param name="userToken">The user token.</param>
        /// <param name="UserName">Name of the user.</param>
        /// <param name="PropertyNames">The collection of property names.</param>
        /// <returns>ProfilePropertyValueCollection</returns>
        [RequireAdminOrSelfAccess, SecurityExceptionHandler]
        public ProfilePropertyValueCollection GetPropertyValues(string applicationKey, string userToken, string UserName, string[] PropertyNames)
        {
            // An explicit UserName wins. The token is looked up only when UserName is null or
            // empty, so an admin can read another user's profile by name.
            var userName = string.Empty;

            if (string.IsNullOrEmpty(UserName))
            {
                // A userToken that is not a GUID throws here. This is outside the try block below,
                // so it is not rewrapped as a FaultException carrying its message.
                var token = Repository.GetToken(new Guid(userToken));
                if (token != null)
                {
                    userName = token.UserName;
                }
            }
            else
            {
                userName = UserName;
            }

            // This is reached both when the token is unknown and when the token's UserName is
            // empty.
            if(string.IsNullOrEmpty(userName))
            {
                throw new FaultException("No User Specified for profile property");
            }

            var userProfileData = Repository.GetUserProfileData(new Guid(applicationKey), userName);
            // A user with no stored profile gets null rather than an empty collection, so callers
            // must handle both.
            if (userProfileData == null)
            {
                return null;
            }

            try
            {
                var doc = XDocument.Parse(userProfileData.ProfileData);
                var profilePropertyValueCollection = new ProfilePropertyValueCollection();

                // A null PropertyNames throws inside the try and comes back as a FaultException.
                // An empty array yields an empty collection.
                foreach (var property in PropertyNames)
                {
                    // Only the first element with the name is read. A property name that is not a
                    // valid XML name throws while being converted to an XName, and that is caught
                    // below.
                    var v = (from en in doc.Root.Elements(property) select en).FirstOrDefault();
                    // Missing properties are skipped, so the result can hold fewer entries than
                    // PropertyNames, in request order.
                    if (v != null)
                    {
                        profilePropertyValueCollection.Add(new ProfilePropertyValue { PropertyName = property, PropertyValue = v.Value });
                    }
                }

                return profilePropertyValueCollection;
            }
            catch (Exception ex)
            {
                // Only the exception message crosses the service boundary. The type and stack
                // trace are dropped.
                throw new FaultException(ex.Message);
            }
        }

        /// <summary>
        /// Sets the of the specific Propertyname/Propertyvalue keypairs supplied.
        /// </summary>
        /// <param name="applicationKey">The application key.</param>
        /// <param name="userToken">The user token.</param>
        /// <param name="UserName">Name of the user.</param>
        /// <param name="values">The values.</param>
        /// <returns>True if values were added successfully.</returns>
        [RequireAdminOrSelfAccess, SecurityExceptionHandler]
        public bool SetPropertyValues(string applicationKey, string userToken, string UserName, ProfilePropertyValue[] values)
        {
            // The user is resolved by the same rules as GetPropertyValues, with an explicit
            // UserName winning over the token.
            var userName = string.Empty;

            if (string.IsNullOrEmpty(UserName))
            {
                var token = Repository.GetToken(new Guid(userToken));
                if (token != null)
                {
                    userName = token.UserName;
                }
            }
            else
            {
                userName = UserName;
            }

            if (string.IsNullOrEmpty(userName))
            {
                throw new FaultException("No User Specified for profile property");
            }

            var userProfileData = Repository.GetUserProfileData(new Guid(applicationKey), userName);
            if (userProfileData == null)
            {
                // ProfileDataId 0 marks a record not yet stored. The check after the try relies on
                // it to choose insert over update.
                userProfileData = new UserProfileData
                {
                   ProfileDataId = 0,
                   UserName = userName, 
                   ApplicationKey = new Guid(applicationKey), 
                   LastUpdated = DateTime.Now
                };
            }

            try
            {
                XDocument doc;
                // A record with no data, whether new or stored empty, starts from a fresh
                // document. It is seeded with UserName and ApplicationKey elements.
                if (string.IsNullOrEmpty(userProfileData.ProfileData))
                {
                    // The seed elements live in the same element namespace as the properties. A
                    // property named "UserName" or "ApplicationKey" therefore overwrites them.
                    doc = new XDocument(new XDeclaration("1.0", "utf-8", null), new XElement("Profile", new XElement("UserName", userName), new XElement("ApplicationKey", applicationKey)));
                }
                else
                {
                    doc = XDocument.Parse(userProfileData.ProfileData);
                }

                // A null values array throws here and becomes a FaultException. An empty array
                // still writes the record, creating it if absent.
                foreach (var value in values)
                {
                    // Only the first matching element is updated. Later duplicates already in the
                    // stored XML keep their old values.
                    var v = (from en in doc.Root.Elements(value.PropertyName) select en).FirstOrDefault();
                    if (v != null)
                    {
                        v.Value = value.PropertyValue;
                    }
                    else
                    {
                        // New properties are appended after existing ones. Document order is
                        // insertion order.
                        doc.Root.Add(new XElement(value.PropertyName, value.PropertyValue));
                    }
                }

                // XDocument.ToString omits the XML declaration, so the stored text never carries
                // one. XDocument.Parse reads it back fine either way.
                userProfileData.ProfileData = doc.ToString();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.Message);
            }

            // Persistence sits outside the try, so repository failures are not turned into
            // FaultException here.
            if (userProfileData.ProfileDataId == 0)
            {
                Repository.InsertProfileData(userProfileData);
            }
            else
            {
                userProfileData.LastUpdated = DateTime.Now;
                Repository.UpdateProfileData(userProfileData);
            }

            // This method only ever returns true. Every failure path throws instead.
            return true;
        }

        /// <summary>
        /// The profiles of the application whose LastUpdated is before the given date.
        /// </summary>
        private static IEnumerable<UserProfileData> GetInactiveProfileData(string applicationKey, DateTime userInactiveSinceDate)
        {
            return from p in Repository.GetApplicationProfileData(new Guid(applicationKey))
                   where p.LastUpdated < userInactiveSinceDate
                   select p;
        }

        /// <summary>
        /// Deletes the stored profiles given (null entries are skipped) and returns how many went.
        /// </summary>
        private static int DeleteProfiles(IEnumerable<UserProfileData> profiles)
        {
            var deleted = 0;
            foreach (var userProfileData in profiles)
            {
                if (userProfileData != null && Repository.DeleteProfileData(userProfileData))
                {
                    deleted++;
                }
            }

            return deleted;
        }

        /// <summary>
        /// One page (pageIndex 1 based) of the profiles ordered by user name, with each profile's
        /// properties read from its stored XML; totalRecords counts all of them.
        /// </summary>
        private static List<ProfileInfo> GetProfilePage(IEnumerable<UserProfileData> profiles, int pageIndex, int pageSize, out int totalRecords)
        {
            var all = profiles.OrderBy(p => p.UserName).ToList();
            totalRecords = all.Count;

            return (from p in all.Skip((pageIndex - 1) * pageSize).Take(pageSize)
                    select new ProfileInfo
                    {
                        UserName = p.UserName,
                        ApplicationKey = p.ApplicationKey.ToString(),
                        Properties = string.IsNullOrEmpty(p.ProfileData) ? null : ReadProperties(p.ProfileData)
                    }).ToList();
        }

        /// <summary>
        /// Every element under the stored document's root, as a property.
        /// </summary>
        private static ProfilePropertyValueCollection ReadProperties(string profileData)
        {
            var properties = new ProfilePropertyValueCollection();
            properties.AddRange(from en in XDocument.Parse(profileData).Root.Elements()
                                select new ProfilePropertyValue { PropertyName = en.Name.LocalName, PropertyValue = en.Value });
            return properties;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileProviderService"/> class.
        /// </summary>
        public ProfileProviderService()
        {
        }
    }
}

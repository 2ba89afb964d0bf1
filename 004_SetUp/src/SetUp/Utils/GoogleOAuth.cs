/*
 * Walks the user through an OAuth 1.0 handshake against Google's account endpoints, then fetches
 * the signed-in account's contacts feed as Atom XML and turns each entry into either a Contact or
 * an ImportedLead. The session built in the constructor is shared by every call.
 * getAuthorizationLink must run first so that requestToken is set, and the caller then hands over
 * the code the user was shown through VerificationCode. Only after that can getContacts or
 * GetLeads exchange the token and fetch the feed. The two parse methods read the same fields from
 * each entry with per-entry XPath queries and differ only in which model properties they fill.
 */
using System;
using System.Linq;
using System.Windows;
using DevDefined.OAuth.Consumer;
using DevDefined.OAuth.Framework;
using System.IO;
using System.Xml;
using System.Xml.XPath;

using System.Collections.ObjectModel;

using LeadCenter.Model;
using SetUp.ViewModel;

namespace SetUp.Utils
{
    class GoogleOAuth
    {
        /// <summary>
        /// Configured once in the constructor and reused for the request-token, authorization and
        /// access-token steps, so all three steps share its consumer settings and query parameters.
        /// </summary>
        private IOAuthSession authSession;
        /// <summary>
        /// Set by getAuthorizationLink and later passed to the access-token exchange, so it stays
        /// null until that method has succeeded at least once.
        /// </summary>
        private IToken requestToken;
        private string verificationCode;
        /// <summary>
        /// Write-only. A null or empty value makes getContacts and GetLeads return null before any
        /// network call is made.
        /// </summary>
        public string VerificationCode { set { verificationCode = value; } }
       
        private string requestUrl = "https://www.google.com/accounts/OAuthGetRequestToken";
        private string userAuthorizeUrl = "https://www.google.com/accounts/OAuthAuthorizeToken";
        private string accessUrl = "https://www.google.com/accounts/OAuthGetAccessToken";
        /// <summary>
        /// The out-of-band callback value: the authorization page shows the user a code to copy
        /// back instead of redirecting to a local address.
        /// </summary>
        private string callBackUrl = "oob";


        public GoogleOAuth()
        {
            // HMAC-SHA1 signs each request with the consumer secret, joined with the token secret
            // once a token has been obtained.
            var consumerContext = new OAuthConsumerContext
                        {
                            ConsumerKey = "anonymous",
                            ConsumerSecret = "anonymous",
                            SignatureMethod = "HMAC-SHA1"
                        };

            // These parameters are added to the session's requests. scope limits the grant to the
            // contacts feed, and the display name is what the authorization page shows the user.
            authSession = new OAuthSession(consumerContext, requestUrl, userAuthorizeUrl, accessUrl).WithQueryParameters(new { scope = "https://www.google.com/m8/feeds", xoauth_displayname = "FenriVex" });
        }

        /// <summary>
        /// Fetches a request token, keeps it in requestToken and returns the page address the user
        /// must open to grant access. Any exception from either step is caught and null is
        /// returned, so callers must check for null before showing a link.
        /// </summary>
        public string getAuthorizationLink()
        {
            string url;
            try
            {
                 // Stored in the field before the URL is built, because the later access-token
                 // exchange has to present this same token.
                 requestToken = authSession.GetRequestToken();
                 url = authSession.GetUserAuthorizationUrlForToken(requestToken, callBackUrl);
                 return url;
            }
            catch (DevDefined.OAuth.Framework.OAuthException ex)
            {
            }
            catch (Exception ex)
            {
            }

            return null;
        }

        /// <summary>
        /// Needs getAuthorizationLink to have run and VerificationCode to be set. The exchange
        /// turns the session's request token into an access token before the feed request.
        /// Exceptions from the exchange or the fetch are not caught here and reach the caller.
        /// </summary>
        public ObservableCollection<Contact> getContacts(){
            if (string.IsNullOrEmpty(verificationCode))
                return null;
            
            authSession.ExchangeRequestTokenForAccessToken(requestToken,verificationCode);

            // max-results asks for at most 1000 entries in one feed response. No further pages are
            // requested, so any contacts beyond that are not returned.
            var req = authSession.Request().Get().ForUrl("https://www.google.com/m8/feeds/contacts/default/base?max-results=1000");

            // Whatever string this yields is loaded as XML by the parser, so it must be a
            // well-formed feed or the XPathDocument constructor throws.
            string xmlString = req.ToString().ToString();

            ObservableCollection<Contact> contacts = parseContactsXML(xmlString);
            return contacts;

        }
        /// <summary>
        /// Builds one Contact per Atom entry. Each field is read by a new absolute query on that
        /// entry's 1-based position, which means five queries per entry. Fields missing from an
        /// entry stay empty, and the matching properties are left unset, except Name, which always
        /// receives a value.
        /// </summary>
        public ObservableCollection<Contact> parseContactsXML(string xmlString)
        {         
          
            StringReader reader = new StringReader(xmlString);
            XPathDocument document = new XPathDocument(reader);
            XPathNavigator navigator = document.CreateNavigator();
            
            XmlNamespaceManager context = new XmlNamespaceManager(navigator.NameTable);
            // The Atom namespace is bound to the prefix google because XPath 1.0 has no default
            // namespace. Without a prefix, the unqualified feed and entry names would match
            // nothing.
            context.AddNamespace("google", "http://www.w3.org/2005/Atom");
            context.AddNamespace("gd", "http://schemas.google.com/g/2005");

            string title = ""; string email = ""; string mobilePhone = ""; string workPhone = ""; string otherPhone = "";
            string address = ""; string company = "";

            // Only the count of this selection is used. Each entry is selected again by its index
            // inside the loop.
            XPathNodeIterator nodes = navigator.Select("/google:feed/google:entry", context); //get entries
            navigator.MoveToRoot();
            int count = nodes.Count;
            var contacts = new ObservableCollection<Contact>();

            for (int i = 0; i < count; i++)
            {
                Contact contact = new Contact();
                // Reset for every entry, so a value found in one entry cannot carry over into the
                // next.
                title = ""; email = ""; mobilePhone = ""; workPhone = ""; otherPhone = ""; address = ""; company = "";

                ///google:feed/google:entry[1]/google:title
                string nameQuery = "/google:feed/google:entry[" + (i + 1) + "]/google:title";
                // XPath positions start at 1, hence i + 1. For i = 0 the query selects the first
                // entry's title.
                XPathNodeIterator nameIterator = navigator.Select(nameQuery, context);
                if (nameIterator.Count > 0) // name
                {
                    nameIterator.MoveNext();
                    title = nameIterator.Current.Value;
                }

                //<gd:email rel = "http://schemas.google.com/g/2005#work" primary="true" address = "..." />
                string emailQuery = "/google:feed/google:entry[" + (i + 1) + "]/gd:email/@address";
                // Only the address attribute of the first gd:email is kept, even when an entry
                // lists several.
                XPathNodeIterator emailIterator = navigator.Select(emailQuery, context);
                if (emailIterator.Count > 0)
                {
                    emailIterator.MoveNext();
                    email = emailIterator.Current.Value;
                }

                // Phone Numbers
                //<gd:phoneNumber rel="http://schemas.google.com/g/2005#work" primary="true">
                string phoneQuery = "/google:feed/google:entry[" + (i + 1) + "]/gd:phoneNumber";
                XPathNodeIterator phoneIterator = navigator.Select(phoneQuery, context);
                // Each number is classed by searching its whole lowercased element markup, rel
                // attribute included, for mobile and then for work. A later number of the same
                // class overwrites an earlier one, so with two work numbers the second is kept.
                while (phoneIterator.MoveNext())
                  {
                    if (phoneIterator.Current.OuterXml.ToLower().Contains(@"mobile")){                  
                        mobilePhone = phoneIterator.Current.Value;
                    } else if (phoneIterator.Current.OuterXml.ToLower().Contains(@"work")){
                        workPhone  = phoneIterator.Current.Value;
                    } else {
                        otherPhone = phoneIterator.Current.Value;
                    }
                }
                //<gd:postalAddress rel='http://schemas.google.com/g/2005#work' primary='true'>
                string addressQuery = "/google:feed/google:entry[" + (i + 1) + "]/gd:postalAddress";
                XPathNodeIterator addressIterator = navigator.Select(addressQuery, context);
                if (addressIterator.Count > 0)
                {
                    addressIterator.MoveNext();
                    // Value is the element's concatenated text, so a multi-line address keeps its
                    // line breaks, which the split further down depends on.
                    address = addressIterator.Current.Value;
                }

                //<gd:organization rel="http://schemas.google.com/g/2005#other">
                //<gd:orgName>fenrivex</gd:orgName>
                string companyQuery = "/google:feed/google:entry[" + (i + 1) + "]/gd:organization/gd:orgName";
                XPathNodeIterator companyIterator = navigator.Select(companyQuery, context);
                if (companyIterator.Count > 0)
                {
                    companyIterator.MoveNext();
                    company = companyIterator.Current.Value;
                }

                // Common property assignments
                // Name - company then contact name then email 
                if (!String.IsNullOrEmpty(company))
                    contact.Name = company;
                else if (!String.IsNullOrEmpty(title))
                    contact.Name = title;
                else if (!String.IsNullOrEmpty(email))
                    contact.Name = email;
                else
                    contact.Name = "None";

                // Company - if not null
                if (!String.IsNullOrEmpty(company))
                    contact.CompanyName = company;

                // Email
                if (!String.IsNullOrEmpty(email))
                    contact.Email = email;

                // First/Last/Full name - if not null
                if (!String.IsNullOrEmpty(title))
                {
                    // The comma split is tried first and the space split only when no comma is
                    // present, so a title with both is treated as last, first.
                    if (title.Contains(' ') || title.Contains(',')) // could contain last/first separated by space or comma
                    {
                        // Example: Doe,John gives FirstName John, LastName Doe and ContactName
                        // John Doe. For Doe, John the space after the comma stays at the start of
                        // FirstName. Parts after the second one are ignored.
                        string[] split = title.Split(',');
                        if (split.Length > 1)
                        {
                            contact.FirstName = split[1];
                            contact.LastName = split[0];
                            contact.ContactName = split[1] + " " + split[0];
                        }
                        else
                        {
                            // Example: Mary Ann Smith gives FirstName Mary, LastName Ann and
                            // ContactName Mary Ann, and Smith is dropped.
                            split = title.Split(' ');
                            if (split.Length > 1)
                            {
                                contact.FirstName = split[0];
                                contact.LastName = split[1];
                                contact.ContactName = split[0] + " " + split[1];
                            }
                        }
                    }
                    else
                        contact.FirstName = contact.ContactName = title;
                }


                // Phone - Work # first, then cell if no work, then other 
                if (!String.IsNullOrEmpty(workPhone))
                    contact.Phone = workPhone;
                else if (!String.IsNullOrEmpty(mobilePhone))
                    contact.Phone = mobilePhone;
                else if (!String.IsNullOrEmpty(otherPhone))
                    contact.Phone = otherPhone;

                // AltPhone - if workphone exists, then use cellphone, then otherphone. 
                //          - If workphone doesn't exist, then use otherphone if cellphone exists
                if (!String.IsNullOrEmpty(workPhone))
                {
                    // Example: with work, mobile and other all present, Phone is work and AltPhone
                    // is mobile. With only mobile and other, Phone is mobile and AltPhone is
                    // other. With a single number, AltPhone stays unset.
                    if (!String.IsNullOrEmpty(mobilePhone))
                        contact.AltPhone = mobilePhone;
                    else if (!String.IsNullOrEmpty(otherPhone))
                        contact.AltPhone = otherPhone;
                }
                else if (!String.IsNullOrEmpty(mobilePhone) && !String.IsNullOrEmpty(otherPhone))
                    contact.AltPhone = otherPhone;

                // Address - first line, CityStZip - second line if address exists.
                if (!String.IsNullOrEmpty(address))
                {
                    // Example: 12 Main St followed by a newline and Springfield gives Address 12
                    // Main St and CityStZip Springfield. Any lines after the second are not
                    // stored.
                    string[] split = address.Split('\n');
                    if (split.Length > 0)
                        contact.Address = split[0];
                    if (split.Length > 1)
                    {
                        contact.CityStZip = split[1];
                    }
                }
                contacts.Add(contact);
            }
            return contacts;
        }

        /// <summary>
        /// Same flow as getContacts, including the token exchange and the 1000-entry request, but
        /// the feed is mapped onto ImportedLead objects.
        /// </summary>
        public ObservableCollection<ImportedLead> GetLeads()
        {
            if (string.IsNullOrEmpty(verificationCode))
                return null;

            authSession.ExchangeRequestTokenForAccessToken(requestToken, verificationCode);

            var req = authSession.Request().Get().ForUrl("https://www.google.com/m8/feeds/contacts/default/base?max-results=1000");

            string xmlString = req.ToString().ToString();

            ObservableCollection<ImportedLead> leads = ParseLeadsXML(xmlString);
            return leads;

        }

        /// <summary>
        /// Issues the same queries as parseContactsXML. Only the mapping onto ImportedLead differs:
        /// no combined contact name is stored, the phone numbers go to four separate fields, and
        /// the whole address is kept.
        /// </summary>
        public ObservableCollection<ImportedLead> ParseLeadsXML(string xmlString)
        {

            StringReader reader = new StringReader(xmlString);
            XPathDocument document = new XPathDocument(reader);
            XPathNavigator navigator = document.CreateNavigator();

            XmlNamespaceManager context = new XmlNamespaceManager(navigator.NameTable);
            context.AddNamespace("google", "http://www.w3.org/2005/Atom");
            context.AddNamespace("gd", "http://schemas.google.com/g/2005");

            string title = ""; string email = ""; string mobilePhone = ""; string workPhone = ""; string otherPhone = "";
            string address = ""; string company = "";

            // Only the count is used here. Entries are selected again by position inside the loop,
            // as in parseContactsXML.
            XPathNodeIterator nodes = navigator.Select("/google:feed/google:entry", context); //get entries
            navigator.MoveToRoot();
            int count = nodes.Count;
            var importedLeads = new ObservableCollection<ImportedLead>();

            for (int i = 0; i < count; i++)
            {
                LeadCenter.Model.ImportedLead importedLead = new ImportedLead();
                // Cleared for every entry so that values from the previous lead do not leak into
                // this one.
                title = ""; email = ""; mobilePhone = ""; workPhone = ""; otherPhone = ""; address = ""; company = "";

                ///google:feed/google:entry[1]/google:title
                string nameQuery = "/google:feed/google:entry[" + (i + 1) + "]/google:title";
                XPathNodeIterator nameIterator = navigator.Select(nameQuery, context);
                if (nameIterator.Count > 0) // name
                {
                    nameIterator.MoveNext();
                    title = nameIterator.Current.Value;
                }

                //<gd:email rel = "http://schemas.google.com/g/2005#work" primary="true" address = "..." />
                string emailQuery = "/google:feed/google:entry[" + (i + 1) + "]/gd:email/@address";
                XPathNodeIterator emailIterator = navigator.Select(emailQuery, context);
                if (emailIterator.Count > 0)
                {
                    emailIterator.MoveNext();
                    email = emailIterator.Current.Value;
                }

                // Phone Numbers
                //<gd:phoneNumber rel="http://schemas.google.com/g/2005#work" primary="true">
                string phoneQuery = "/google:feed/google:entry[" + (i + 1) + "]/gd:phoneNumber";
                XPathNodeIterator phoneIterator = navigator.Select(phoneQuery, context);
                while (phoneIterator.MoveNext())
                {
                    // Same rule as for contacts: the lowercased markup is checked for mobile
                    // first, then work, and anything else is stored as other. Later matches
                    // overwrite earlier ones.
                    if (phoneIterator.Current.OuterXml.ToLower().Contains(@"mobile"))
                    {
                        mobilePhone = phoneIterator.Current.Value;
                    }
                    else if (phoneIterator.Current.OuterXml.ToLower().Contains(@"work"))
                    {
                        workPhone = phoneIterator.Current.Value;
                    }
                    else
                    {
                        otherPhone = phoneIterator.Current.Value;
                    }
                }
                //<gd:postalAddress rel='http://schemas.google.com/g/2005#work' primary='true'>
                string addressQuery = "/google:feed/google:entry[" + (i + 1) + "]/gd:postalAddress";
                XPathNodeIterator addressIterator = navigator.Select(addressQuery, context);
                if (addressIterator.Count > 0)
                {
                    addressIterator.MoveNext();
                    address = addressIterator.Current.Value;
                }

                //<gd:organization rel="http://schemas.google.com/g/2005#other">
                //<gd:orgName>fenrivex</gd:orgName>
                string companyQuery = "/google:feed/google:entry[" + (i + 1) + "]/gd:organization/gd:orgName";
                XPathNodeIterator companyIterator = navigator.Select(companyQuery, context);
                if (companyIterator.Count > 0)
                {
                    companyIterator.MoveNext();
                    company = companyIterator.Current.Value;
                }

                // Common property assignments
                // ImportedLead Name - company then lead name then email 
                if (!String.IsNullOrEmpty(company))
                    importedLead.LeadName = company;
                else if (!String.IsNullOrEmpty(title))
                    importedLead.LeadName = title;
                else if (!String.IsNullOrEmpty(email))
                    importedLead.LeadName = email;
                else
                    importedLead.LeadName = "None";

                // Company - if not null
                if (!String.IsNullOrEmpty(company))
                    importedLead.CompanyName = company;

                // Email
                if (!String.IsNullOrEmpty(email))
                    importedLead.ContactMainEmail = email;

                // First/Last/Full name - if not null
                if (!String.IsNullOrEmpty(title))
                {
                    // Same split rules as for contacts. A title with no space and no comma is
                    // written to both the first and the last name.
                    if (title.Contains(' ') || title.Contains(',')) // could contain last/first separated by space or comma
                    {
                        string[] split = title.Split(',');
                        if (split.Length > 1)
                        {
                            importedLead.ContactFirstName = split[1];
                            importedLead.ContactLastName = split[0];
                        }
                        else
                        {
                            split = title.Split(' ');
                            if (split.Length > 1)
                            {
                                importedLead.ContactFirstName = split[0];
                                importedLead.ContactLastName = split[1];
                            }
                        }
                    }
                    else
                        importedLead.ContactFirstName = importedLead.ContactLastName = title;
                }

                // Main phone - work number
                if (!String.IsNullOrEmpty(workPhone))
                    importedLead.MainPhone = workPhone;
                
                // The mobile and other numbers are copied to their own fields whenever they are
                // present, with the other number going to ContactWorkPhone. This happens
                // regardless of the WorkPhone choice below.
                if (!String.IsNullOrEmpty(mobilePhone))
                    importedLead.ContactMobilePhone = mobilePhone;
                if(!String.IsNullOrEmpty(otherPhone))
                    importedLead.ContactWorkPhone = otherPhone;

                // WorkPhone - if workphone exists, then use cellphone, then otherphone. 
                //           - If workphone doesn't exist, then use otherphone if cellphone exists
                if (!String.IsNullOrEmpty(workPhone))
                {
                    // Example: work plus mobile stores mobile. Work without mobile stores other.
                    // Without work, WorkPhone takes other only when mobile is also present.
                    if (!String.IsNullOrEmpty(mobilePhone))
                        importedLead.WorkPhone = mobilePhone;
                    else if (!String.IsNullOrEmpty(otherPhone))
                        importedLead.WorkPhone = otherPhone;
                }
                else if (!String.IsNullOrEmpty(mobilePhone) && !String.IsNullOrEmpty(otherPhone))
                    importedLead.WorkPhone = otherPhone;

                if (!String.IsNullOrEmpty(address))
                {
                    // The full multi-line text is stored as Address. Only the second line is
                    // copied to City, so a one-line address leaves City unset.
                    importedLead.Address = address;
                    string[] split = address.Split('\n');
                    if (split.Length > 1)
                        importedLead.City = split[1];
                } 
                importedLeads.Add(importedLead);
            }
            return importedLeads;
        }
    }
}

/*
 * Builds and parses help URLs of the form protocol:contentpackage::topic?tag=value&tag=value, and
 * opens the content they point at inside zip packages. Both constructors lowercase the URL and
 * call DeconstructURL. That call splits the URL into the protocol, the content package path, the
 * topic, and optional tagged values: root path, Ocd path, image, css and js package names with
 * their Ocd variants, and a referenced file. Setters change only the parsed fields, and GetURL
 * rebuilds the text from them and parses it again. GetStreamToContent uses the parsed fields to
 * open either the topic or a referenced file, trying an Ocd package before the main one. The
 * protocol name sits in a static field, so the last URL parsed or built by any instance decides
 * its value.
 */
using System;
using System.IO;

namespace Intuit.Jalrato.Map.HelpSystem.HelpFileSystem
{
	public class HelpSystemURL
	{
        /**
		* Characters and strings that are used for separation
		* and decoding of non-http URLs are defined here.
		*/

        private const string protocolNameSeparator = ":";
        /// <summary>
        /// "::" ends the content package path, "?" ends the topic, "&amp;" separates tagged values,
        /// and "=" splits each tag from its value.
        /// </summary>
        private const string packageSeparator = "::";
        private const string endTopicSeparator = "?";
        private const string supportFilesSeparator = "&";
        private const string packageFileType = ".zip";
        private const string contentFileType = ".html";
        private const string tagSeparator = "=";
        private const string rootPathTag = "qbexepath";
        private const string ocdPathTag = "ocdpath";
        private const string imageTag = "img_pkg";
        private const string cssTag = "css_pkg";
        private const string jsTag = "js_pkg";
        private const string ocdImageTag = "ocd_imgpkg";
        private const string ocdCssTag = "ocd_csspkg";
        private const string ocdJsTag = "ocd_jspkg";
        private const string refFileNameTag = "fileref";
        private const string jpegFileType = ".jpg";
        private const string bmpFileType = ".bmp";
        private const string gifFileType = ".gif";
        private const string jsFileType = ".js";
        private const string cssFileType = ".css";
        /// <summary>
        /// Links starting with this prefix are rewritten by AppendAsReference into a fileref tag.
        /// </summary>
        private const string helpResourceProtocol = "intuithelpresource://";

		private string mHelpURL;
		private static string sProtocolName;
		private string mContentPathName;
		private string mHelpTopic;
		private string mRootPath;
		private string mOcdPath;
		private string mImageName;
		private string mCssName;
		private string mJsName;
        private string mOcdImageName;
        private string mOcdCssName;
        private string mOcdJsName;
        private string mRefFileName;

		/// <summary>
		/// path must already hold the protocol, package and topic, since DeconstructURL needs ":"
		/// and "::". This constructor cannot set the Ocd package names or a referenced file.
		/// </summary>
		public HelpSystemURL(string path, string installPath, string ocdPath, string imagesPath, string stylesheetPath, string jsPath)
		{
			string mainPath = path;
			string suffixBuilder = endTopicSeparator;
			string helpURL = mainPath;

			if(!String.IsNullOrEmpty(installPath))
			{
				// qbexepath is the only tag added without a leading "&". If it is empty while
				// others are set, the suffix starts "?&", and the empty first piece is ignored
				// when parsing.
				suffixBuilder += rootPathTag + tagSeparator + installPath;
			}
			if(!String.IsNullOrEmpty(ocdPath))
			{
				suffixBuilder += supportFilesSeparator + ocdPathTag + tagSeparator + ocdPath;
			}
			if(!String.IsNullOrEmpty(imagesPath))
			{
				suffixBuilder += supportFilesSeparator + imageTag + tagSeparator + imagesPath;
			}
			if(!String.IsNullOrEmpty(stylesheetPath))
			{
				suffixBuilder += supportFilesSeparator + cssTag + tagSeparator + stylesheetPath;
			}
			if(!String.IsNullOrEmpty(jsPath))
			{
                suffixBuilder += supportFilesSeparator + jsTag + tagSeparator + jsPath;
			}

			// The suffix is appended only if at least one tag was added, because a bare "?" with
			// nothing after it makes DeconstructURL throw.
			if(suffixBuilder.Length > endTopicSeparator.Length)
			{
				helpURL = mainPath + suffixBuilder;
			}

			// Lowercasing covers paths and names too, which is what lets the lowercase tag and
			// extension constants match.
			mHelpURL = helpURL.ToLower();
			DeconstructURL();
		}

		public HelpSystemURL(string url)
		{
			// The URL is decoded before parsing, so escaped separators such as "%3a" become real
			// ":" characters.
			string decodedURL = System.Web.HttpUtility.UrlDecode(url);
			mHelpURL = decodedURL.ToLower();
			DeconstructURL();
		}

		// Get the protocol name
		public static string GetProtocolName()
		{
			// Overwrites the shared static with a fixed value on every call, until the next
			// DeconstructURL replaces it with the parsed prefix.
			sProtocolName = "intu-help-qb7";
			return sProtocolName;
		}

        /// <summary>
        /// Always uses the fixed protocol, not the parsed one, and writes the tags in a fixed order
        /// with the Ocd and fileref tags last.
        /// </summary>
        public string GetURL()
        {
            string mainPath = GetProtocolName() + protocolNameSeparator + mContentPathName + packageSeparator + mHelpTopic;
            string suffixBuilder = endTopicSeparator;

            if (!String.IsNullOrEmpty(mRootPath))
            {
                suffixBuilder += rootPathTag + tagSeparator + mRootPath;
            }
            if (!String.IsNullOrEmpty(mOcdPath))
            {
                suffixBuilder += supportFilesSeparator + ocdPathTag + tagSeparator + mOcdPath;
            }
            if (!String.IsNullOrEmpty(mImageName))
            {
                suffixBuilder += supportFilesSeparator + imageTag + tagSeparator + mImageName;
            }
            if (!String.IsNullOrEmpty(mCssName))
            {
                suffixBuilder += supportFilesSeparator + cssTag + tagSeparator + mCssName;
            }
            if (!String.IsNullOrEmpty(mJsName))
            {
                suffixBuilder += supportFilesSeparator + jsTag + tagSeparator + mJsName;
            }
            if (!String.IsNullOrEmpty(mOcdImageName))
            {
                suffixBuilder += supportFilesSeparator + ocdImageTag + tagSeparator + mOcdImageName;
            }
            if (!String.IsNullOrEmpty(mOcdCssName))
            {
                suffixBuilder += supportFilesSeparator + ocdCssTag + tagSeparator + mOcdCssName;
            }
            if (!String.IsNullOrEmpty(mOcdJsName))
            {
                suffixBuilder += supportFilesSeparator + ocdJsTag + tagSeparator + mOcdJsName;
            }
            if (!String.IsNullOrEmpty(mRefFileName))
            {
                suffixBuilder += supportFilesSeparator + refFileNameTag + tagSeparator + mRefFileName;
            }

            if (suffixBuilder.Length > endTopicSeparator.Length)
            {
                mainPath += suffixBuilder;
            }

            // The rebuilt URL is not lowercased. Parsing it again refreshes every field and the
            // shared protocol name.
            mHelpURL = mainPath;
            DeconstructURL();
            return mHelpURL;
        }

		// Break-down the URL
		protected virtual void DeconstructURL()
		{
			bool FileRefExists = true;
            // A missing ":" or an empty protocol (":" at index 0) throws.
            int protocolSeparatorIndex = mHelpURL.IndexOf(protocolNameSeparator);

			if(protocolSeparatorIndex <= 0)
			{
				throw new HelpSystemURLDecodeException(mHelpURL);
			}

			sProtocolName = mHelpURL.Substring(0, protocolSeparatorIndex).Trim();

            int packageSeparatorIndex = mHelpURL.IndexOf(packageSeparator);
            
			// "::" must come after the first ":". Example: "p::t.html" throws because both
			// separators are found at index 1.
			if((packageSeparatorIndex <= 0) || (packageSeparatorIndex <= protocolSeparatorIndex))
			{
				throw new HelpSystemURLDecodeException(mHelpURL);
			}

            int contentPathNameStartIndex = protocolSeparatorIndex + protocolNameSeparator.Length;
			// Example: "p:pkg.zip::t.html?qbexepath=r" gives protocol "p", content path "pkg.zip"
			// (indexes 2 to 8), topic "t.html", and suffix "qbexepath=r".
			mContentPathName = mHelpURL.Substring(contentPathNameStartIndex, packageSeparatorIndex - contentPathNameStartIndex).Trim();
            int helpTopicStartIndex = packageSeparatorIndex + packageSeparator.Length;

			int topicEnd = mHelpURL.IndexOf(endTopicSeparator);

			// Without a "?", the topic runs to the end of the URL and no tags are parsed.
			if((topicEnd <= 0) && ((mHelpURL.Length + 1) > helpTopicStartIndex))
			{
				topicEnd = mHelpURL.Length;
				FileRefExists =false;
			}

			// An empty topic, or a "?" that appears before the topic starts, throws.
			if((topicEnd <= 0) || (topicEnd <= helpTopicStartIndex))
			{
				throw new HelpSystemURLDecodeException(mHelpURL);
			}

			mHelpTopic = mHelpURL.Substring(helpTopicStartIndex, topicEnd - helpTopicStartIndex).Trim();
			
			if(FileRefExists)
			{
				// Everything after the first "?" is the tag list. If it is empty, that throws.
				string suffix = mHelpURL.Substring(topicEnd + 1);
				if (suffix == null || suffix == String.Empty)
				{
					throw new HelpSystemURLDecodeException(mHelpURL);

				}
				// Each "&" piece is tested against every tag by containment rather than prefix, so
				// one piece can set more than one field. Pieces that match no tag are ignored, and
				// a repeated tag keeps the last value.
				foreach(string key in suffix.Split(supportFilesSeparator[0]))
				{
					int tagSeparatorIndex;
					// The value is whatever follows the first "=", trimmed. A matching piece with
					// no "=", with "=" at index 0, or with an empty value throws.
					if(key.IndexOf(rootPathTag)>=0)
					{
						tagSeparatorIndex = key.IndexOf(tagSeparator);
						if( tagSeparatorIndex <= 0)
						{
							throw new HelpSystemURLDecodeException(mHelpURL);
						}
						mRootPath = key.Substring(tagSeparatorIndex + 1).Trim();
						if (mRootPath == null || mRootPath == String.Empty)
						{
							throw new HelpSystemURLDecodeException(mHelpURL);
						}
					}
					if(key.IndexOf(ocdPathTag)>=0)
					{
						tagSeparatorIndex = key.IndexOf(tagSeparator);
						if( tagSeparatorIndex <= 0)
						{
							throw new HelpSystemURLDecodeException(mHelpURL);
						}
						mOcdPath = key.Substring(tagSeparatorIndex + 1).Trim();
						if (mOcdPath == null || mOcdPath == String.Empty)
						{
							throw new HelpSystemURLDecodeException(mHelpURL);
						}
					}
					if(key.IndexOf(imageTag)>=0)
					{
						tagSeparatorIndex = key.IndexOf(tagSeparator);
						if( tagSeparatorIndex <= 0)
						{
							throw new HelpSystemURLDecodeException(mHelpURL);
						}
						mImageName = key.Substring(tagSeparatorIndex + 1).Trim();
						if (mImageName == null || mImageName == String.Empty)
						{
							throw new HelpSystemURLDecodeException(mHelpURL);
						}
					}
					if(key.IndexOf(cssTag)>=0)
					{
						tagSeparatorIndex = key.IndexOf(tagSeparator);
						if( tagSeparatorIndex <= 0)
						{
							throw new HelpSystemURLDecodeException(mHelpURL);
						}
						mCssName = key.Substring(tagSeparatorIndex + 1).Trim();
						if (mCssName == null || mCssName == String.Empty)
						{
							throw new HelpSystemURLDecodeException(mHelpURL);
						}
					}
					if(key.IndexOf(jsTag)>=0)
					{
						tagSeparatorIndex = key.IndexOf(tagSeparator);
						if( tagSeparatorIndex <= 0)
						{
							throw new HelpSystemURLDecodeException(mHelpURL);
						}
						mJsName = key.Substring(tagSeparatorIndex + 1).Trim();
						if (mJsName == null || mJsName == String.Empty)
						{
							throw new HelpSystemURLDecodeException(mHelpURL);
						}
					}
				    if(key.IndexOf(ocdImageTag)>=0)
				    {
				        tagSeparatorIndex = key.IndexOf(tagSeparator);
				        if( tagSeparatorIndex <= 0)
				        {
				            throw new HelpSystemURLDecodeException(mHelpURL);
				        }
				        mOcdImageName = key.Substring(tagSeparatorIndex + 1).Trim();
				        if (mOcdImageName == null || mOcdImageName == String.Empty)
				        {
				            throw new HelpSystemURLDecodeException(mHelpURL);
				        }
				    }
				    if(key.IndexOf(ocdCssTag)>=0)
				    {
				        tagSeparatorIndex = key.IndexOf(tagSeparator);
				        if( tagSeparatorIndex <= 0)
				        {
				            throw new HelpSystemURLDecodeException(mHelpURL);
				        }
				        mOcdCssName = key.Substring(tagSeparatorIndex + 1).Trim();
				        if (mOcdCssName == null || mOcdCssName == String.Empty)
				        {
				            throw new HelpSystemURLDecodeException(mHelpURL);
				        }
				    }
				    if(key.IndexOf(ocdJsTag)>=0)
				    {
				        tagSeparatorIndex = key.IndexOf(tagSeparator);
				        if( tagSeparatorIndex <= 0)
				        {
				            throw new HelpSystemURLDecodeException(mHelpURL);
				        }
				        mOcdJsName = key.Substring(tagSeparatorIndex + 1).Trim();
				        if (mOcdJsName == null || mOcdJsName == String.Empty)
				        {
				            throw new HelpSystemURLDecodeException(mHelpURL);
				        }
				    }
                    if (key.IndexOf(refFileNameTag) >= 0)
				    {
				        tagSeparatorIndex = key.IndexOf(tagSeparator);
				        if( tagSeparatorIndex <= 0)
				        {
				            throw new HelpSystemURLDecodeException(mHelpURL);
				        }
				        mRefFileName = key.Substring(tagSeparatorIndex + 1).Trim();
				        if (mRefFileName == null || mRefFileName == String.Empty)
				        {
				            throw new HelpSystemURLDecodeException(mHelpURL);
				        }
				    }
				}
			}
		}

		/// <summary>
		/// mimetype is always assigned. With no referenced file, the topic entry is read from the
		/// content package and reported as "text/html".
		/// </summary>
		public Stream GetStreamToContent(out string mimetype)
		{
			Stream filestream = null;
			ICSharpCode.SharpZipLib.Zip.ZipFile zipFile = null;
			ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry = null;
			mimetype = string.Empty;

			string fileName = null;
			string packageName = null;

			if(RefFileName == null || RefFileName == String.Empty)
			{
				packageName = ContentPackagePathAndFileName;
				fileName = HelpTopicFileName;

				filestream = new FileStream(packageName, FileMode.Open, FileAccess.Read);
				zipFile = new ICSharpCode.SharpZipLib.Zip.ZipFile(filestream);
				zipEntry = zipFile.GetEntry(fileName);
				mimetype = "text/html";
				return zipFile.GetInputStream(zipEntry);
			}
			
			fileName = RefFileName;
			string offcyclePackage = null;
			packageName = ContentPackagePathAndFileName;
            // GetExtension includes the dot, so "img/a.gif" gives ".gif", which matches the
            // constants because the URL was lowercased.
            string fileExtension = Path.GetExtension(fileName);
			switch(fileExtension)
			{
				case gifFileType:
				case jpegFileType:
				case bmpFileType:
					// The root path and package name are joined with no separator, so the root
					// must carry its own trailing separator.
					packageName = ApplicationRootPath + ImagePackageName;
					if(!String.IsNullOrEmpty(OffCycleImagePackageName))
					{
						offcyclePackage = OffCyclePath + OffCycleImagePackageName;
					}
					    mimetype = "image/gif";
					break;

				case cssFileType:
					packageName = ApplicationRootPath + CSSPackageName;
					if(!String.IsNullOrEmpty(OffCycleCSSPackageName))
					{
						offcyclePackage = OffCyclePath + OffCycleCSSPackageName;
					}
					mimetype = "text/css";
					break;

				case jsFileType:
					packageName = ApplicationRootPath + JSPackageName;
					if(!String.IsNullOrEmpty(OffCycleJSPackageName))
					{
						offcyclePackage = OffCyclePath + OffCycleJSPackageName;
					}
					mimetype = "text/javascript";
					break;

				// Any other extension gives a null stream with "text/html".
				default:
					mimetype = "text/html";
					return null;
			}

			// An Ocd package is tried first. If it lacks the entry, zipEntry stays null and the
			// main package is tried next.
			if(offcyclePackage != null && offcyclePackage != String.Empty)
			{
				filestream = new FileStream(offcyclePackage, FileMode.Open, FileAccess.Read);
				zipFile = new ICSharpCode.SharpZipLib.Zip.ZipFile(filestream);
				zipEntry = zipFile.GetEntry(fileName);
			}

			if(zipEntry == null)
			{
				// When both the root path and the package name are null, their concatenation is
				// "", so the content package is used instead.
				if(packageName == String.Empty)
				{
					packageName = ContentPackagePathAndFileName;
				}

				filestream = new FileStream(packageName, FileMode.Open, FileAccess.Read);
				zipFile = new ICSharpCode.SharpZipLib.Zip.ZipFile(filestream);
				zipEntry = zipFile.GetEntry(fileName);
			}
			
			// Null is returned when the file is not in the package that was searched last.
			if(zipFile == null || zipEntry == null)
			{
				return null;
			}

			return zipFile.GetInputStream(zipEntry);
		}

		public static string AppendAsReference(string mainURL, string relativeURL)
		{
			if(mainURL == null || mainURL == String.Empty)
			{
				throw new HelpSystemURLDecodeException(mainURL);
			}

			if(relativeURL == null || relativeURL == String.Empty)
			{
				throw new HelpSystemURLDecodeException(relativeURL);
			}

            string decodedURL;
			// The prefix test trims and lowercases the relative URL and requires a match at
			// position 0. Any other relative URL is returned unchanged.
			if(relativeURL.Trim().ToLower().IndexOf(helpResourceProtocol) == 0)
			{
				string refURL = relativeURL.Substring(helpResourceProtocol.Length);
				if(mainURL.IndexOf(endTopicSeparator) > 0)
				{
					decodedURL = mainURL + supportFilesSeparator + refFileNameTag + tagSeparator + refURL;
				}
				else
				{
					decodedURL = mainURL + endTopicSeparator +refFileNameTag + tagSeparator + refURL;
				}
			}
			else
			{
				decodedURL = relativeURL;
			}
			return decodedURL;
		}

		// Propertes holding the various path names and file names
		public static string ProtocolName
		{
			get
			{
				return sProtocolName;
			}
		}

		/// <summary>
		/// Holds the text between the first ":" and "::", trimmed.
		/// </summary>
		public string ContentPackagePathAndFileName
		{
			get
			{
				return mContentPathName;
			}
		}

		public string HelpTopicFileName
		{
			get
			{
				return mHelpTopic;
			}
		}

		/// <summary>
		/// The setters change only the field. GetURL must be called to rebuild the URL text from
		/// them.
		/// </summary>
		public string ApplicationRootPath
		{
			get
			{
				return mRootPath;
			}
			set
			{
				mRootPath = value;
			}
		}
        public string OffCyclePath
        {
            get
            {
                return mOcdPath;
            }
            set
            {
                mOcdPath = value;
            }
        }
		public string ImagePackageName
		{
			get
			{
				return mImageName;
			}
			set
			{
				mImageName = value;
			}
		}

		public string CSSPackageName
		{
			get
			{
				return mCssName;
			}
			set
			{
				mCssName = value;
			}
		}
		public string JSPackageName
		{
			get
			{
				return mJsName;
			}
			set
			{
				mJsName = value;
			}
		}

        public string OffCycleImagePackageName
        {
            get
            {
                return mOcdImageName;
            }
            set
            {
                mOcdImageName = value;
            }
        }
		
        public string OffCycleCSSPackageName
        {
            get
            {
                return mOcdCssName;
            }
            set
            {
                mOcdCssName = value;
            }
        }

		public string OffCycleJSPackageName
		{
			get
			{
				return mOcdJsName;
			}
			set
			{
				mOcdJsName = value;
			}
		}
        
        /// <summary>
        /// Read-only, and set only by parsing a fileref tag, such as one added by
        /// AppendAsReference.
        /// </summary>
        public string RefFileName
        {
            get
            {
                return mRefFileName;
            }
        }
	}
}

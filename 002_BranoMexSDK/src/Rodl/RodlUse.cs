/*
 * A reference from a library to another RODL file. Loading reads the file name, the absolute path
 * and the code generation flag, locates the file and loads its contents into the owning library's
 * collections, setting Loaded on success. Saving either writes these attributes with the entity's
 * UID or, when flattening, drops the use element. Validation reports when neither stored path
 * points at an existing file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using BranoMex.SDK.Rodl.Base;

namespace BranoMex.SDK.Rodl
{
	public class RodlUse : RodlEntity
	{
		#region fields
		private string fFileName;
		private string fAbsoluteRodl;
		private bool fGenerateCode;

        private string fNamespace;

		/// <summary>
		/// Set only when LoadFromNode found and loaded the file; it stays false if no candidate
		/// path exists.
		/// </summary>
		private bool fLoaded;
		#endregion

		public RodlUse()
			: base()
		{
		}

		#region properties
		public string FileName
		{
			get
			{
				return fFileName;
			}
			set
			{
				if (fFileName != value)
				{
					fFileName = value;
					OnPropertyChanged("FileName");
				}
			}
		}

		public string AbsoluteRodl
		{
			get
			{
				return fAbsoluteRodl;
			}
			set
			{
				if (fAbsoluteRodl != value)
				{
					fAbsoluteRodl = value;
					OnPropertyChanged("AbsoluteRodl");
				}
			}
		}

		public bool GenerateCode
		{
			get
			{
				return fGenerateCode;
			}
			set
			{
				if (fGenerateCode != value)
				{
					fGenerateCode = value;
					OnPropertyChanged("GenerateCode");
				}
			}
		}

        public string Namespace
        {
            get
            {
                return fNamespace;
            }
            set
            {
                if (fNamespace != value)
                {
                    fNamespace = value;
                    OnPropertyChanged("Namespace");
                }
            }
        }

		public bool Loaded
		{
			get
			{
				return fLoaded;
			}
		}
		#endregion

		#region Saving and Loading
		protected internal override void LoadFromNode(XmlNode aNode)
		{
			base.LoadFromNode(aNode);
			// Fields are assigned directly rather than through the setters, so loading raises no
			// property-change notifications.
			if (aNode.Attributes["Rodl"] != null)
			{
				fFileName = aNode.Attributes["Rodl"].Value;
			}

			if (aNode.Attributes["AbsoluteRodl"] != null)
			{
				fAbsoluteRodl = aNode.Attributes["AbsoluteRodl"].Value;
			}

			if (aNode.Attributes["GenerateCode"] != null)
			{
				fGenerateCode = aNode.Attributes["GenerateCode"].Value == "1";
			}

			String filename = FileName;
			// The search tries FileName as given, relative to the working directory. If that fails
			// and the name is relative, it is combined with the directory of the owner library's
			// Filename, and AbsoluteRodl is the last resort. Example: owner /data/main.rodl with
			// Rodl="base.rodl" tries base.rodl, then /data/base.rodl.
			if (!File.Exists(filename) && !Path.IsPathRooted(FileName) && OwnerLibrary.Filename != null)
			{
				filename = Path.Combine(Path.GetDirectoryName(OwnerLibrary.Filename), FileName);
			}

			if (!File.Exists(filename))
				filename = AbsoluteRodl;

			if (File.Exists(filename))
			{
				// Re-enters the owner library's loader with this use, adding the used file's
				// entities and namespace. OwnerLibrary must already resolve for this call and the
				// path check above.
				OwnerLibrary.LoadUsedFibraryFromFile(filename, this);
				fLoaded = true;
			}
		}

		protected internal override void SaveToNode(XmlNode aNode, bool aFlattenUsedRODLs)
		{
			// When flattening, the node given for this use is detached from its parent, so no Use
			// element is written.
			if (aFlattenUsedRODLs)
			{
				aNode.ParentNode.RemoveChild(aNode);
				return;
			}

			// UID is written in the "B" GUID format, 32 hex digits with hyphens inside braces;
			// GenerateCode is written as 1 or 0.
			base.SaveToNode(aNode, aFlattenUsedRODLs);
			(aNode as XmlElement).SetAttribute("UID", EntityID.ToString("B"));
			(aNode as XmlElement).SetAttribute("Rodl", FileName);
			(aNode as XmlElement).SetAttribute("AbsoluteRodl", AbsoluteRodl);
			(aNode as XmlElement).SetAttribute("GenerateCode", GenerateCode ? "1" : "0");
		}
		#endregion
		#region Validation
		public override void Validate(IList<ValidationError> aErrorList, bool aSkipWarnings)
		{
			base.Validate(aErrorList, aSkipWarnings);
			// Any exception raised while checking the paths is reported as the same missing-file
			// error instead of propagating.
			try
			{
                if (!File.Exists(FileName) && !File.Exists(AbsoluteRodl))
				{
					aErrorList.Add(new ValidationError(ValidationErrorType.RodlUsedFileDoesNotExist, this));
				}
			}
			catch
			{
				aErrorList.Add(new ValidationError(ValidationErrorType.RodlUsedFileDoesNotExist, this));
			}
		}
		#endregion
}
}

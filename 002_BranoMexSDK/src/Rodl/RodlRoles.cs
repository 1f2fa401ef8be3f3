/*
 * Role lists for services and operations: each RodlRole is a name plus a Not flag, loaded from the
 * DenyRole and AllowRole entries of a Roles child element and written back the same way. Owners
 * clear the list before loading because loading only appends.
 */
using System.Collections.Generic;
using System.Xml;

namespace BranoMex.SDK.Rodl
{
	public class RodlRole
	{
		private string fRole;
		/// <summary>
		/// True means the role is denied and saved as DenyRole; false means allowed and saved as
		/// AllowRole.
		/// </summary>
		private bool fNot;

		public RodlRole()
		{
		}

		public RodlRole(string aRole, bool aNot)
		{
			fRole = aRole;
			fNot = aNot;
		}

		public string Role
		{
			get
			{
				return fRole;
			}
			set
			{
				fRole = value;
			}
		}

		public bool Not
		{
			get
			{
				return fNot;
			}

			set
			{
				fNot = value;
			}
		}
	}

	public class RodlRoles : List<RodlRole>
	{
		protected internal virtual void LoadFromNode(XmlNode aNode)
		{
			XmlElement node = aNode["Roles"];
			if ((node == null) || (node.ChildNodes.Count == 0))
			{
				return;
			}

			// Child nodes that are not elements, such as comments or text, are skipped, as are
			// elements with any other name; the order of entries is kept.
			for (int i = 0; i < node.ChildNodes.Count; i++)
			{
				XmlElement tag = node.ChildNodes[i] as XmlElement;
				if (tag != null)
				{
					if (tag.Name == "DenyRole")
					{
						this.Add(new RodlRole(tag.InnerText, true));
					}
					else
					{
						if (tag.Name == "AllowRole")
						{
							this.Add(new RodlRole(tag.InnerText, false));
						}
					}
				}
			}
		}

		protected internal virtual void SaveToNode(XmlNode aNode, bool aFlattenUsedRODLs)
		{
			// An empty list writes no Roles element at all, which loads back as an empty list.
			if (this.Count == 0)
				return;

			XmlElement roles = aNode.OwnerDocument.CreateElement("Roles");
			aNode.AppendChild(roles);
			foreach (RodlRole role in this)
			{
				XmlElement node = role.Not ? aNode.OwnerDocument.CreateElement("DenyRole") : aNode.OwnerDocument.CreateElement("AllowRole");
				node.InnerText = role.Role;
				roles.AppendChild(node);
			}
		}
	}
}

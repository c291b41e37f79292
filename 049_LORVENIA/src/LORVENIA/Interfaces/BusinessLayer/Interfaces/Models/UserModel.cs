using RENBETIX.Extensions.ClientCore.Abstracts;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using System.Security.Principal;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
	/// <summary>
	///  Model für Benutzer in der Datenbank
	/// </summary>
	public class UserModel
	{

		#region fields

		/// <summary>
		/// Plain backing fields; the setters below store values unchanged.
		/// </summary>
		private string _LoginName;
		/// <summary>
		/// Holds the hash as provided; this class neither computes nor compares hashes.
		/// </summary>
		private string _PasswordHash;
		private EnumRole _Role;

		#endregion fields
		#region constructors

		/// <summary>Initializes a new instance of the UserModel class.</summary>
		public UserModel()
		{
		}


		/// <summary>Finalizes an instance of the UserModel class.</summary>
		~UserModel()
		{
		}


		#endregion constructors
		#region properties


		/// <summary>Benutzername</summary>
		public string LoginName
		{
			get
			{
				// May be null until a login name is set.
				return _LoginName;
			}
			set
			{
				_LoginName=value;
			}
		}


		/// <summary>Passwort-Hash</summary>
		public string PasswordHash
		{
			get
			{
				return _PasswordHash;
			}
			set
			{
				_PasswordHash=value;
			}
		}


		/// <summary>Benutzerrolle</summary>
		public EnumRole Role
		{
			get
			{
				// Defaults to the enum's zero value until a role is assigned.
				return _Role;
			}
			set
			{
				_Role=value;
			}
		}


		#endregion properties
	}
}

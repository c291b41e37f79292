namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{


	/// <summary>
	///  Model für den angemeldeten Benutzer
	/// </summary>
	public class PrincipalModel
	{

		#region fields

		/// <summary>
		/// Holds the signed-in user's record; this model only stores it.
		/// </summary>
		private UserModel _User;
		/// <summary>
		/// Token received from the cloud for this session, stored as given with no checks.
		/// </summary>
		private string _AuthToken;

		#endregion fields
		#region constructors

		/// <summary>Initializes a new instance of the PrincipalModel class.</summary>
		public PrincipalModel()
		{
		}


		/// <summary>Finalizes an instance of the PrincipalModel class.</summary>
		~PrincipalModel()
		{
		}


		#endregion constructors
		#region properties

		/// <summary>Benutzerinformationen</summary>
		public UserModel User
		{
			get
			{
				return _User;
			}
			set
			{
				_User = value;
			}
		}

		/// <summary>AuthToken from the cloud</summary>
		public string AuthToken
		{
			get
			{
				return _AuthToken;
			}
			set
			{
				_AuthToken = value;
			}
		}

		#endregion properties
	}
}

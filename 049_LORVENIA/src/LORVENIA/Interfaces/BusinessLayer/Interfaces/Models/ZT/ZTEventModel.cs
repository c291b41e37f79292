using RENBETIX.Extensions.ClientCore.Abstracts;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System;
using System.Collections.Generic;
using RENBETIX.Extensions.ZW.Abstracts.Enums;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT
{
	/// <summary>Model class für das Datacenter des Events</summary>
	public class ZTEventModel : EventModel
	{
		/// <summary>RefIdMitarbeiter</summary>
		public Guid RefIdMitarbeiter { get; set; }

		/// <summary>BuchungType</summary>
		public BuchungsTypeEnum BuchungType { get; set; }

		/// <summary>
		///  IconId for buchung sync cloud
		/// </summary>
		public string IconId { get; set; }

		/// <summary>
		///  AnzeigeName of buchungsaktions for sync cloud
		/// </summary>
		public string AnzeigeName { get; set; }

		/// <summary>
		///  BuchungaktionName of buchungsaktions for sync cloud
		/// </summary>
		public string BuchungaktionName { get; set; }

		/// <summary>ZTEventValueModel</summary>
		public List<ZTEventValueModel> EventValuesV2 { get; set; }

		/// <summary>
		///  Name of the standort sync cloud
		/// </summary>
		public string Standort { get; set; }


	}
}

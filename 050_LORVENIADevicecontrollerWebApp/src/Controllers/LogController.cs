using System;
using Unity;
using log4net;
using System.Reflection;

using Microsoft.AspNetCore.Mvc;

using LORVENIA.Devicecontroller.WebApp.Authorization;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Devicecontroller.WebApp.Models.Charts.LineChart;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.HealthMonitoring;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.BusinessLayer.Services.HealthMonitoring;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
	public class LogController : Controller
	{
		private readonly ILogfileInfoReaderService _LogfileInfoReaderService = null!;

		private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);


		public LogController()
		{
			_LogfileInfoReaderService = UnityConfigWebApp.GetConfiguredContainer().Resolve<ILogfileInfoReaderService>() ?? throw new ArgumentNullException("logfileInfoReaderService");
		}


		// Log - Vorhandene Log-Dateien alle lesen und auflisten 
		//
		public IActionResult Index()																		
		{
			// Filtert nach vorhandener Rolle
			var cu = (AuthPrincipal)HttpContext.User;
			var vm = LogViewModel.Create(_LogfileInfoReaderService.GetConfiguredLogfiles(), cu);
			return View(vm);																							// Zeigt die Index-Seite an
		}


		// GetLogContent - Den Inhalt der ausgewählten Log-Datei soll für die Anzeige geladen werden
		//
		public IActionResult GetLogContent(string logFileKey, string sDate)
		{
			try
			{
				DateTime date;

				if(!string.IsNullOrWhiteSpace(sDate))
				{
					// DateTime.Parse uses the current culture. An unparsable date throws and ends
					// in the error partial view.
					date = DateTime.Parse(sDate);
				}
				else
				{
					// Without a date the log for the current local date is requested.
					date = DateTime.Now;
				}
				
				var content = _LogfileInfoReaderService.ReadLogfileContent(logFileKey, date);

				// Null and empty are reported differently: null means no file was found, empty
				// means the file exists without content.
				if (content == null)																			// Prüfung, ob Inhalt vorhanden ist
				{
					content = "Keine Logdatei gefunden";
				}
				if(content == string.Empty)
				{
					content = "Die Logdatei ist leer";
				}

				return PartialView("LogfilePartialView", content);												// Zeigt die Logfile-Index-Seite an
			}
			catch (Exception ex)																				// Tritt auf, wenn die Log-Datei nicht geladen werden kann
			{
				_logger.Fatal("", ex);																			// Fehler im Log speichern
				return PartialView("PartialError", ex);							// Zeigt statt des Logfiles einen Fehler an.
			}
		}


		// GetLogLevel - Die Log-Level der ausgewählten Log-Datei wird geladen
		//
		public string GetLogLevel(string logFileKey)
		{
			try
			{
				// Errors are only logged. The caller receives an empty string instead of a level.
				var logLevel = _LogfileInfoReaderService.GetLogLevel(logFileKey);
				return logLevel.ToString();
			}
			catch (Exception ex)																				// Tritt auf, wenn die Log-Datei nicht geladen werden kann
			{
				_logger.Fatal("", ex);																			// Fehler im Log speichern
				return "";
			}
		}


		// SetLogLevel - Die Log-Level der festgelegten Log-Datei wird geändert
		//
		public ActionResult SetLogLevel(string logLevel, string logFileKey)
		{
			try
			{
				// Enum.Parse is case-sensitive and also accepts numeric strings. An unknown name
				// throws and shows the error partial view.
				var lvl = Enum.Parse<EnumLogLevel>(logLevel);
				_LogfileInfoReaderService.SetLogLevel(lvl, logFileKey);

				return PartialView("LogfilePartialView", "LogLevel von " + logFileKey + " auf " + logLevel + " geändert.");												// Zeigt die Logfile-Index-Seite an
			}
			catch (Exception ex)																				// Tritt auf, wenn die Log-Datei nicht geladen werden kann
			{
				_logger.Fatal("", ex);																			// Fehler im Log speichern
				return PartialView("PartialError", ex);							// Zeigt statt des Logfiles einen Fehler an.
			}
		}


		[HttpPost]
		[ValidateAntiForgeryToken]
		public IActionResult ClearLogContainers()
		{
			// The log containers are cleared first, then every health monitor state is replaced by
			// a fresh HealthMonitorModel.
			_LogfileInfoReaderService.ClearAllLogfileContainers();


			var container = UnityConfigWebApp.GetConfiguredContainer();
			foreach (var registration in container.Registrations)
			{
				// The exact type is compared, so registrations using a subclass of
				// HealthMonitorLifetimeManager are not reset.
				if (registration.LifetimeManager.GetType() == typeof(HealthMonitorLifetimeManager))
				{
					registration.LifetimeManager.SetValue(new HealthMonitorModel());
				}
			}

			return RedirectToAction(nameof(LogController.Index));
		}


		public IActionResult LoggingstatusChart()
		{
			// The chart size passed here is fixed and independent of the request.
			var vm = LoggingStatusViewModel.Create(550, 250);

			return PartialView("LineChartPartialView", vm);
		}
	}
}

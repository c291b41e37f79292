/*
 * Builds a line chart of logged fatal, error and warning counts per day from the
 * HealthMonitorModel resolved from the Unity container, with one dataset per severity and one date
 * label per entry.
 */
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models.Charts.LineChart;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.HealthMonitoring;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Models {
  // ReSharper disable once ClassNeverInstantiated.Global
  public class LoggingStatusViewModel : LineChartViewModel {
    public LoggingStatusViewModel(IEnumerable<string> labels, IEnumerable<LineChartDataSet> datasets, int width,
      int height) : base(labels, datasets, width, height) {
    }

    public static LineChartViewModel Create(int width, int height) {
      HealthMonitorModel healthMonitorModel =
        UnityConfigWebApp.GetConfiguredContainer().Resolve<HealthMonitorModel>();

      var datasets = new List<LineChartDataSet>();
      // All labels and datasets are projected from this one sequence ordered by timestamp, so
      // index i of each dataset lines up with label i; entries on the same calendar day get
      // identical labels.
      IOrderedEnumerable<KeyValuePair<DateTime, LogfileInfoModel>> kvpList = healthMonitorModel.LoggerInfo.OrderBy(key => key.Key);

      datasets.Add(new LineChartDataSet("Ausnahmefehler", kvpList.Select(x => x.Value.Fatals), "red", "red"));
      datasets.Add(new LineChartDataSet("Fehler", kvpList.Select(x => x.Value.Errors), "yellow", "yellow"));
      datasets.Add(new LineChartDataSet("Warnungen", kvpList.Select(x => x.Value.Warnings), "blue  ", "blue "));

      return new LineChartViewModel(kvpList.Select(x => x.Key.Date.ToShortDateString()), datasets, width, height);
    }
  }
}

namespace DaldeLix.UX.WPF.Console
{
    /// <summary>
    /// The encoded form of a starting plug-in's parameter: a model version and the JSON of a ParameterModel.
    /// </summary>
    public class StartingPluginParameterModel
    {
        public StartingPluginParameterModel(int parameterModelVersion, string parameterModelJson)
        {
            ParameterModelVersion = parameterModelVersion;
            ParameterModelJson = parameterModelJson;
        }

        public int ParameterModelVersion { get; set; }

        public string ParameterModelJson { get; set; }
    }

    /// <summary>
    /// The parameter handed to a starting plug-in.
    /// </summary>
    public class ParameterModel
    {
        public ParameterModel(string parameterData)
        {
            ParameterData = parameterData;
        }

        public string ParameterData { get; set; }
    }
}

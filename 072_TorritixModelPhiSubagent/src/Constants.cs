/*
 * Fixed identity values for two model families: product and service names, the hardware flavor
 * strings that Program matches against, and one pair of GUIDs per family. Program picks one
 * family's names and GUIDs by testing its flavor against the six flavor strings.
 */
using System;

namespace Torritix.Model.Phi.Subagent
{
    class Constants
    {
        /// <summary>
        /// The product and service names are the same string, and Program also uses the product
        /// name as the log prefix.
        /// </summary>
        internal static string Phi3_5_ProductName = "Torritix.Model.Phi.Subagent";
        internal static string Phi3_5_ServiceName = "Torritix.Model.Phi.Subagent";

        internal static string Phi4_ProductName = "Torritix.Model.Phi4.Subagent";
        internal static string Phi4_ServiceName = "Torritix.Model.Phi4.Subagent";

        /// <summary>
        /// These are compared case-insensitively with Program.ModelFlavor, and all three flavors of
        /// one family select the same identity set.
        /// </summary>
        internal static string ModelFlavor_Phi3_5_QC = "Phi-3.5-mini-instruct_NPU_Genie";
        internal static string ModelFlavor_Phi3_5_INTEL = "Phi-3.5-mini-instruct_NPU_OVGAI";
        internal static string ModelFlavor_Phi3_5_AMD = "Phi-3.5-mini-instruct_NPU_OGA-Vitis";

        internal static string ModelFlavor_Phi4_QC = "Phi-4-mini-instruct_NPU_OGA-QNN";
        internal static string ModelFlavor_Phi4_INTEL = "Phi-4-mini-instruct_NPU_OVGAI";
        internal static string ModelFlavor_Phi4_AMD = "Phi-4-mini-instruct_Hybrid_OGA-Vitis";

        /// <summary>
        /// This agent and mutex GUID pair goes to the UnifiedAgentConfig constructor, and the Phi-4
        /// family has its own separate pair.
        /// </summary>
        internal static Guid Phi3_5_UniqueAgentGuid = new Guid("{791B9737-0611-40AB-9627-C6E18FDC10C9}");
        internal static Guid Phi3_5_USerProcessMutexGuid = new Guid("{E5ED7FB6-1A90-4526-81DB-9A15EF4979D8}");

        internal static Guid Phi4_UniqueAgentGuid = new Guid("{A9409A4B-833D-4F69-836A-C2EBDC80C9A1}");
        internal static Guid Phi4_USerProcessMutexGuid = new Guid("{80FF6BE1-0F26-4C47-BADD-E41AC936451B}");
    }
}

namespace DaldeLix.Common
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// A toast the agent asks the user process to show (UserRequest.DisplayToasterMsg, passed as XML).
    /// </summary>
    [XmlRoot("ToasterMsgRequest")]
    public class ToasterMsgRequest
    {
        [XmlAttribute]
        public string Title { get; set; }

        [XmlAttribute]
        public string Message { get; set; }

        [XmlAttribute]
        public ToasterImageType ImageType { get; set; }

        /// <summary>Caller data returned unchanged in the response.</summary>
        [XmlAttribute]
        public string Tag { get; set; }
    }

    /// <summary>
    /// How the user ended a toast (returned as XML).
    /// </summary>
    [XmlRoot("ToasterMsgResponse")]
    public class ToasterMsgResponse
    {
        [XmlAttribute]
        public ToasterMsgResult Result { get; set; }

        [XmlAttribute]
        public string Tag { get; set; }
    }

    /// <summary>
    /// The agent's reboot policy (AgentPolicies "Reboot" element).
    /// </summary>
    public class RebootPolicy : RebootSettings
    {
    }

    /// <summary>
    /// What the agent does while the device is still in its out-of-box experience.
    /// </summary>
    public enum OOBEAction
    {
        CompleteWork,
        None,
        Dormant
    }

    /// <summary>
    /// How personal data is transformed before it is logged.
    /// </summary>
    public enum PIITransformationType
    {
        None,
        OneWay,
        TwoWay
    }
}

namespace GeneratedCommon.Api
{
    /// <summary>
    /// One API call as the Requesting and Responded streams show it (no response yet when requesting).
    /// </summary>
    public class ApiClientMessage
    {
        public string MethodName { get; }
        public object RequestContent { get; }
        public object ResponseContent { get; }

        public ApiClientMessage(string methodName, object requestContent, object responseContent)
        {
            MethodName = methodName;
            RequestContent = requestContent;
            ResponseContent = responseContent;
        }
    }
}

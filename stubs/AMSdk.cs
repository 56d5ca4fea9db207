// Stand-in for the game's ad/config SDK. Ad services are not rebuilt: the plugin is ready at once,
// no exit popup shows, and the host raises the banner click and interstitial events. The config
// parser does its real work: it parses the project-info and build-params JSON in Resources.
using System;
using System.Text.Json;
using UnityEngine;

namespace AMEvents
{
    public delegate void ChangeStatusHandler(string statusText, float speed);

    public static class AMEvents
    {
        public static event ChangeStatusHandler ChangeStatus;
        public static event Action EndShowStatus;

        public static bool isShowExitPopup() { return false; }
    }

    public static class Ad
    {
        public static class Banner
        {
            public static event Action Click;
            /// <summary>The host's "banner" command.</summary>
            public static void RaiseClick() { if (Click != null) Click(); }
        }

        public static class Interstitial
        {
            public static event Action Impression;
            /// <summary>The host's "interstitial" command.</summary>
            public static void RaiseImpression() { if (Impression != null) Impression(); }
        }
    }
}

namespace CustomCode
{
    public static class CustomResourcesManager
    {
        public static void isInitPlugin(Action callback) { callback(); }
    }
}

namespace AMConfigsParser
{
    public class AMProjectInfo
    {
        public string[] availableLanguages;
    }

    public class AMBuildParams
    {
        public string[] language;
        public bool hasBanner;
        public string build_type;
    }

    public static class AMParseJsonConfig
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        static AMProjectInfo projectInfo;
        static AMBuildParams buildParams;

        public static void isParseEnd(Action callback)
        {
            projectInfo = Parse<AMProjectInfo>("AMProjectInfo");
            buildParams = Parse<AMBuildParams>("AMBuildParams");
            callback();
        }

        static T Parse<T>(string resource)
        {
            TextAsset json = (TextAsset)Resources.Load(resource, typeof(TextAsset));
            return JsonSerializer.Deserialize<T>(json.text, options);
        }

        public static AMProjectInfo GetAMProjectInfo() { return projectInfo; }
        public static AMBuildParams GetAMBuildParams() { return buildParams; }
    }
}

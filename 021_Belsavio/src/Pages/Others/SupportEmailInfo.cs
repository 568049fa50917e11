/*
 * Opens the device's mail handler with a support message addressed to the address in the game
 * config. The player's text comes first, and below it the build and player details produced by
 * ToString, inserted through a localized notice format. Subject and body are escaped before they
 * go into the localized URL format.
 */
using System;
using Belsavio.DataModels;
using I2.Loc;
using UnityEngine;

namespace Belsavio.Pages.Others
{
    /// <summary>
    /// The support mail: the player's and the build's details quoted below what the player writes.
    /// </summary>
    public class SupportEmailInfo
    {
        private readonly GameConfig _config;
        private readonly int _userCode;
        private readonly string _worldName;

        public SupportEmailInfo(GameConfig config, int userCode, string worldName)
        {
            _config = config;
            _userCode = userCode;
            _worldName = worldName;
        }

        public void SendMail(string subject, string body)
        {
            // Passing this makes string.Format insert the object through ToString wherever the
            // format refers to it.
            var quoted = string.Format(ScriptLocalization.TermDefinition_SupportEmailExtensions.NoEditRequiredForBelowFormat, this);
            // Subject and body are escaped with Uri.EscapeDataString, so spaces, line breaks and
            // symbols such as & cannot break the URL.
            Application.OpenURL(string.Format(ScriptLocalization.TermDefinition_SupportEmailExtensions.SendMailFormat,
                _config.SupportEmail, Uri.EscapeDataString(subject), Uri.EscapeDataString(body + "\n\n" + quoted)));
        }

        public void SendContactMail(string subject)
        {
            // The localized template serves as the body the player fills in.
            SendMail(subject, ScriptLocalization.TermDefinition_SupportEmailExtensions.SupportEmailTemplate);
        }

        public override string ToString()
        {
            // Bundle id, user code, assembly version, asset version, platform and OS go through
            // one format, with the world name on its own line after them.
            return string.Format(ScriptLocalization.TermDefinition_SupportEmailExtensions.ApplicationNamePlayerCodeApplicationVersionResourceVersionDeviceOsFormat,
                Application.bundleIdentifier, _userCode, typeof(SupportEmailInfo).Assembly.GetName().Version, _config.AssetVersion, Application.platform, Environment.OSVersion)
                + "\n" + _worldName;
        }
    }
}

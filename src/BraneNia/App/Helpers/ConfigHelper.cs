/*
 * Builds the full path of the plugin's config file by joining the host's configs directory with
 * the file-name constant.
 */
using System.IO;
using Microsoft.Extensions.Configuration;
using BraneNia.App.Models;
using BraneNia.App.Extensions;

namespace BraneNia.App.Helpers
{
    class ConfigHelper
    {
        public static string GetPath()
        {
            return Path.Combine(PluginContext.Integration.GetConfigsDirectoryPath(), Consts.ConfigFileName);
        }
    }
}

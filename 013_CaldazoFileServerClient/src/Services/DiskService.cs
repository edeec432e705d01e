/*
 * Maps disk calls onto WebChannel GETs: List reads "disks" and copies ids and names into
 * Models.DiskInfo, GetInfo returns the server's disk model unchanged, and CleanUp calls the
 * cleanup endpoint with a cutoff time and discards the reply.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Caldazo.FileServer.Client.Models;
using Caldazo.FileServer.Client.Net.Models;

namespace Caldazo.FileServer.Client.Services
{
    public class DiskService : ServiceBase
    {
        public Models.DiskInfo[] List()
        {
            var diskModels = Channel.Get<ListResultsModel>("disks");

            Debug.Assert(diskModels.Disks != null, "diskModels.Disks != null");

            return diskModels.Disks.Select(model => new Models.DiskInfo
            {
                Id = model.DiskId,
                Name = model.Name,
            }).ToArray();
        }

        public Net.Models.DiskInfoModel GetInfo(string driveName)
        {
            // Slashes at either end are trimmed before URL-encoding, e.g. "/backup/" becomes
            // "backup"; CleanUp encodes the name without trimming.
            return Channel.Get<Net.Models.DiskInfoModel>(string.Format("ws/disk/{0}/info", System.Web.HttpUtility.UrlEncode(driveName.Trim('/'))));
        }

        public void CleanUp(string driveName, DateTime beforeDateTime)
        {
            // The cutoff is sent as DateTime.Ticks, so its Kind is not conveyed.
            var result = Channel.Get<object>(string.Format("ws/disk/{0}/cleanup?before={1}", System.Web.HttpUtility.UrlEncode(driveName),
                beforeDateTime.Ticks));
        }
    }
}

/*
 * Singleton idle task that, on the database server, opens one MirPeer connection and, on non-cloud
 * installs, reports the database location to a web service. Each DoProcess pass is gated by a
 * one-minute TimeoutChecker and the CloudIdleProcessOn registry flag, and the peer is created if
 * needed before the user check. The report is sent only when the resolved local IP, database path,
 * external IP or customer id differs from the values cached after the last successful send.
 * Terminate disposes the peer.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using ControlsLib.Timers;
using Caldazo.Academy.Lib.CloudService;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Notification;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Validation;
using Caldazo.Mir.Client.Lib;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.IdleProcesses
{
    public class CloudIdleProcess : SingletonPattern<CloudIdleProcess>, IIdleProcess
    {
        /// <summary>
        /// Values from the last successful SendDatabaseInfo; they are left untouched when sending
        /// fails, so the next pass sends again.
        /// </summary>
        private long _customerId;
        private string _databasePath;
        private string _internetIp;
        private string _localIp;
        private TimeoutChecker _timeoutChecker;
        private MirPeer _mirPeer;
        /// <summary>
        /// Set once the peer has been created, so CreateMirConnection runs its body at most once;
        /// Terminate does not clear it.
        /// </summary>
        private bool _isMirCreated;

        protected override void OnCreate()
        {
            _timeoutChecker = new TimeoutChecker(TimeSpan.FromMinutes(1), true);
            base.OnCreate();
        }

        private void CreateMirConnection()
        {
            // The lock keeps two concurrent passes from both seeing the flag false and creating
            // two peers.
            lock (this)
            {
                if (_isMirCreated)
                {
                    return;
                }

                if (AllThingsManager.Instance.IsDatabaseServer(false))
                {
                    if (Validator.Instance.LicenseID != 0)
                    {
                        // The peer user name is the license id plus ".server", e.g. 42 gives
                        // "42.server"; a zero license id creates no peer and only writes a trace
                        // message.
                        var user = Validator.Instance.LicenseID + ".server";

                        _mirPeer = new MirPeer(user);
                        _mirPeer.OnConnect += MirPeer_OnConnect;
                        _mirPeer.Connect("203.0.113.10");
                        _isMirCreated = true;
                    }
                    else
                    {
                        Trace.WriteLine("Este servidor não possui licença válida.");
                    }
                }
            }
        }

        private void MirPeer_OnConnect(object sender, EventArgs eventArgs)
        {
            Trace.WriteLine("MirPeer conectado");
        }

        /// <summary>
        /// Resolves a host name to an IPv4 address, mapping "localhost" to this machine's name
        /// first. With several IPv4 entries the last one wins, since each match overwrites address;
        /// if resolution fails or finds only IPv6, the input is returned unchanged, e.g. "db01"
        /// stays "db01".
        /// </summary>
        private string GetIpFromAdress(string address)
        {
            try
            {
                var iphostentry = Dns.GetHostEntry(address.ToLower() == "localhost" ? Dns.GetHostName() : address);
                foreach (var ipaddress in iphostentry.AddressList)
                {
                    if (ipaddress.AddressFamily.ToString() == AddressFamily.InterNetwork.ToString())
                    {
                        address = ipaddress.ToString();
                    }
                }
            }
            catch
            {
            }

            return address;
        }

        /// <summary>
        /// The timer check resets the interval even when the registry flag then stops the pass, and
        /// the peer is created before the user check, so it starts even with no identified user.
        /// </summary>
        public void DoProcess()
        {
            if (!_timeoutChecker.CheckAndReset())
            {
                return;
            }

            if (!AppRegistry.Instance.CloudIdleProcessOn)
            {
                return;
            }

            CreateMirConnection();

            if (CurrentUser.Instance.IsUserNotIdentifiedOrIntelliuser())
            {
                return;
            }

            try
            {
                var isUpdated = false;

                // Cloud installs do nothing further here.
                if (!AllThingsManager.Instance.IsCloud)
                {
                    var databaseHost = AllThingsManager.Instance.DatabaseHost;
                    var webService = new WebServiceSoapClient();
                    var localIp = GetIpFromAdress(databaseHost);
                    var databasePath = AllThingsManager.Instance.DatabasePath;
                    var extIp = AllThingsManager.GetExternalIp(webService);
                    var customerId = Validator.Instance.CustomerID;
                    var licenseId = Validator.Instance.LicenseID;
                    // Uses the first AcademyInfo row; indexing an empty result throws, which the
                    // outer catch swallows, ending the pass.
                    var companyName = AcademyInfo.SelectAll()[0].Name;

                    // Without an external IP or a positive customer id nothing is sent and the
                    // caches stay as they are.
                    if (extIp != null && customerId > 0)
                    {
                        // On the first qualifying pass this is always true, since the cached
                        // strings start null and _customerId starts at 0 while customerId is
                        // positive.
                        if (_localIp != localIp || _databasePath != databasePath || _internetIp != extIp || _customerId != customerId)
                        {
                            try
                            {
                               webService.SendDatabaseInfo(extIp, databasePath, localIp, customerId, licenseId, AppRegistry.Instance.DatabaseKey, companyName);

                                // Caches are updated only after SendDatabaseInfo returns without
                                // throwing.
                                _localIp = localIp;
                                _databasePath = databasePath;
                                _internetIp = extIp;
                                _customerId = customerId;
                                // Employee cloud access is refreshed only alongside a successful
                                // database report.
                                EmployeeUtil.UpdateAllEmployeesCloudAccess(webService);
                                isUpdated = true;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    webService.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposes and drops the peer; because _isMirCreated stays true, later passes will not
        /// create another one.
        /// </summary>
        public void Terminate()
        {
            if (_mirPeer != null)
            {
                _mirPeer.Dispose();
                _mirPeer = null;
            }
        }
    }
}

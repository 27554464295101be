/*
 * Forwards device-management requests from this process to a separately running daemon through
 * .NET Remoting over IPC. Each public method first calls Initialize, which registers one shared
 * IpcClientChannel on demand. It then gets a proxy to the daemon's service for the current Windows
 * user and calls the matching remote method. Short calls go straight to the proxy. Calls that
 * return a telegram pack their arguments into an array and run a private _DoWork handler through
 * SendRequestInBackground, which runs it inline on background threads or under a modal progress
 * popup on foreground threads. On failure every catch block drops the channel through Terminate,
 * then rethrows as BriterelException or returns a fallback value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using System.Runtime.Remoting;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace LansaNo.Briterel.MiroviaCommon.Model.Remoting
{
    public static class BriterelIpcClient
    {
        /// <summary>
        /// The single client channel shared by all requests. Null means it is not registered,
        /// either because the daemon was not running at the last Initialize or because Terminate
        /// dropped it after a failure. Every request checks it right after Initialize to decide
        /// whether to contact the daemon at all.
        /// </summary>
        private static IpcClientChannel icc;
        /// <summary>
        /// Used only by DeviceListChanged. It becomes true whenever that method reaches the daemon,
        /// so that once no channel can be registered, the next poll reports a change exactly once
        /// and later polls report none.
        /// </summary>
        private static bool deviceListChanged;

        /// <summary>
        /// Registers the client channel only when the daemon is running and no channel exists yet,
        /// so repeated calls are cheap and never register twice. When the daemon is not running icc
        /// stays null and every request returns null or an empty list. Calls from several threads
        /// run one at a time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static void Initialize()
        {
            if (ApplicationInformation.IsDaemonRunning && icc == null)
            {
                // The name is the framework's default for a client channel; it is given here so that
                // runtimes that name client and server channels alike can register both in the daemon.
                icc = new IpcClientChannel(new System.Collections.Hashtable { { "name", "ipc client" } }, null);
                // The second argument asks for a secured channel where the runtime's channel can be
                // secured; the daemon's server channel has to agree, or calls fail and are wrapped
                // as IpcRequestFailed.
                ChannelServices.RegisterChannel(icc, typeof(ISecurableChannel).IsInstanceOfType(icc));
            }
        }

        /// <summary>
        /// Unregisters and clears the shared channel so that the next Initialize registers a fresh
        /// one. With no channel it does nothing. It is synchronized like Initialize, so the two
        /// never interleave, and every failing request calls it from its catch block.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static void Terminate()
        {
            if (icc != null)
            {
                ChannelServices.UnregisterChannel(icc);
                icc = null;
            }
        }

        /// <summary>
        /// Fetches the daemon's whole device list and returns the first entry whose SerialNumber
        /// equals the argument, using ordinal, case-sensitive string equality. It returns null when
        /// nothing matches, the list is empty, or no channel is registered. For example, with
        /// serials "A1" and "B2" and the argument "b2", the result is null.
        /// </summary>
        public static DeviceManagementData GetDeviceData(String serialNumber)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    // Activator.GetObject only builds a proxy for the per-user service address.
                    // The daemon is first contacted when a method is called on the proxy, so a
                    // connection failure shows up at ListDevices below and lands in the catch
                    // block.
                    BriterelIpcServer server =
                        (BriterelIpcServer)Activator.GetObject(
                            typeof(BriterelIpcServer),
                            "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");
                    // The list is fetched over IPC once per call and then scanned locally. If the
                    // daemon returned null, this foreach throws NullReferenceException, which the
                    // catch wraps as IpcRequestFailed.
                    foreach (DeviceManagementData device in server.ListDevices())
                    {
                        if (device.SerialNumber == serialNumber)
                        {
                            return device;
                        }
                    }
                    
                }
                return null;
            }
            catch (Exception e)
            {
                // The channel is dropped before rethrowing, so callers can simply retry.
                // BriterelExceptions pass through unchanged; any other error, such as a remoting
                // failure, is wrapped as IpcRequestFailed with the cause kept as the inner
                // exception.
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }

        /// <summary>
        /// Returns the daemon's list as received. When no channel is registered it returns a new
        /// empty list instead, so "daemon not running" and "no devices" both look like an empty
        /// list to the caller.
        /// </summary>
        public static List<DeviceManagementData> ListDevices()
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    BriterelIpcServer server =
                        (BriterelIpcServer)Activator.GetObject(
                            typeof(BriterelIpcServer),
                            "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

                    // Any remoting failure here goes to the catch block, which drops the channel
                    // and wraps the error unless it is already a BriterelException.
                    return server.ListDevices();
                }
                return new List<DeviceManagementData>();
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }

        /// <summary>
        /// Tells the daemon to reload its device list and returns nothing. It does nothing when no
        /// channel is registered, and failures are wrapped like the other requests.
        /// </summary>
        public static void ReloadDeviceList()
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    BriterelIpcServer server =
                        (BriterelIpcServer)Activator.GetObject(
                            typeof(BriterelIpcServer),
                            "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

                    server.ReloadDeviceList();

                }
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }

        /// <summary>
        /// Polling helper that never throws. Trace: while the daemon is reachable, it returns the
        /// daemon's answer and sets the flag. On the first later call where Initialize leaves no
        /// channel, it returns true and clears the flag, and after that it returns false. Any
        /// exception drops the channel, clears the flag and returns true, so callers see a change
        /// after a failure.
        /// </summary>
        public static bool DeviceListChanged()
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    // Records that the daemon was reached. If a later call finds no channel, it
                    // can then report the list as changed once.
                    deviceListChanged = true;
                    BriterelIpcServer server =
                        (BriterelIpcServer)Activator.GetObject(
                            typeof(BriterelIpcServer),
                            "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

                    return server.DeviceListChanged();

                }
                else
                {
                    // This branch is reached only when Initialize could not register a channel,
                    // i.e. the daemon is not running.
                    if (deviceListChanged == true)
                    {
                        deviceListChanged = false;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch
            {
                Terminate();
                // The flag is cleared here so that a failure is reported as a change only once. If
                // the daemon still cannot be reached on the next call, that call returns false.
                deviceListChanged = false;
                return true;
            }
        }

        /// <summary>
        /// Sends a serial number and access pass as a two-element array whose order must match the
        /// indexes read in AuthAccessPass_DoWork. The result is cast with as, so a cancelled popup,
        /// a null result or a telegram of another type all give null, the same as when no channel
        /// exists.
        /// </summary>
        public static CC04AuthAccessPassResponseTelegram AuthAccessPass(String serialNumber,
            String accessPass)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    Object[] args = new Object[]
                        {
                            serialNumber, accessPass
                        };
                    return SendRequestInBackground(args, AuthAccessPass_DoWork)
     as CC04AuthAccessPassResponseTelegram;
                }
                return null;
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }
        /// <summary>
        /// Runs either inline or on the popup's worker thread. It reads its arguments by position,
        /// builds its own proxy, and stores the daemon's reply in e.Result, where
        /// SendRequestInBackground reads it. Exceptions from the remote call leave the handler
        /// unchanged.
        /// </summary>
        private static void AuthAccessPass_DoWork(object sender, DoWorkEventArgs e)
        {
            Object[] args = e.Argument as Object[];
            String serialNumber = args[0] as String;
            String accessPass = args[1] as String;

            BriterelIpcServer server =
                (BriterelIpcServer)Activator.GetObject(
                    typeof(BriterelIpcServer),
                    "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

            e.Result = server.AuthAccessPass(serialNumber, accessPass);

        }

        /// <summary>
        /// Same flow as AuthAccessPass. Index 0 is the serial number and index 1 is the new access
        /// pass, which ChangeAccessPass_DoWork reads back in that order.
        /// </summary>
        public static CC06ChangeAccessPassResponseTelegram ChangeAccessPass(String serialNumber,
            String newAccessPass)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    Object[] args = new Object[]
                        {
                            serialNumber, newAccessPass
                        };
                    return SendRequestInBackground(args, ChangeAccessPass_DoWork)
     as CC06ChangeAccessPassResponseTelegram;
                }
                return null;
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }
        /// <summary>
        /// The as casts give null, not an exception, if an element is not a string, and that null
        /// is passed on to the daemon as is.
        /// </summary>
        private static void ChangeAccessPass_DoWork(object sender, DoWorkEventArgs e)
        {
            Object[] args = e.Argument as Object[];
            String serialNumber = args[0] as String;
            String newAccessPass = args[1] as String;

            BriterelIpcServer server =
                (BriterelIpcServer)Activator.GetObject(
                    typeof(BriterelIpcServer),
                    "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

            e.Result = server.ChangeAccessPass(serialNumber, newAccessPass);

        }

        /// <summary>
        /// The DateTime is boxed into the argument array at index 1. ChangeSystemTime_DoWork
        /// unboxes it with a direct cast, so both methods must agree on that position and type.
        /// </summary>
        public static CC08ChangeSystemTimeResponseTelegram ChangeSystemTime(String serialNumber
            , DateTime newDateTime)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    Object[] args = new Object[]
                        {
                            serialNumber, newDateTime
                        };
                    return SendRequestInBackground(args, ChangeSystemTime_DoWork)
     as CC08ChangeSystemTimeResponseTelegram;
                }
                return null;
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }
        private static void ChangeSystemTime_DoWork(object sender, DoWorkEventArgs e)
        {
            Object[] args = e.Argument as Object[];
            String serialNumber = args[0] as String;
            // An unboxing cast: it throws InvalidCastException if index 1 holds anything other
            // than a boxed DateTime. Inside SendRequestInBackground, that exception reaches the
            // public method's catch block and is wrapped as IpcRequestFailed.
            DateTime newDateTime = (DateTime)args[1];

            BriterelIpcServer server =
                (BriterelIpcServer)Activator.GetObject(
                    typeof(BriterelIpcServer),
                    "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

            e.Result = server.ChangeSystemTime(serialNumber, newDateTime);

        }

        /// <summary>
        /// Reads the device settings for one serial number. Its reply type,
        /// CC10ChangeDeviceSettingsResponseTelegram, is shared with ChangeDeviceName,
        /// ChangeDataSaveCount and ChangeFeedCounter, which each change one setting and return the
        /// same kind of telegram.
        /// </summary>
        public static CC10ChangeDeviceSettingsResponseTelegram GetDeviceSettings(
            String serialNumber)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    Object[] args = new Object[]
                        {
                            serialNumber
                        };
                    return SendRequestInBackground(args, GetDeviceSettings_DoWork)
     as CC10ChangeDeviceSettingsResponseTelegram;
                }
                return null;
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }
        private static void GetDeviceSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            Object[] args = e.Argument as Object[];
            String serialNumber = args[0] as String;

            BriterelIpcServer server =
                (BriterelIpcServer)Activator.GetObject(
                    typeof(BriterelIpcServer),
                    "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

            e.Result = server.GetDeviceSettings(
                serialNumber);

        }
        /// <summary>
        /// Sends the serial number and the new device name, in that order, through the background
        /// or popup path. It returns null when no channel is registered.
        /// </summary>
        public static CC10ChangeDeviceSettingsResponseTelegram ChangeDeviceName(String serialNumber,
            String deviceName)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    Object[] args = new Object[]
                        {
                            serialNumber, deviceName
                        };
                    return SendRequestInBackground(args, ChangeDeviceName_DoWork)
     as CC10ChangeDeviceSettingsResponseTelegram;
                }
                return null;
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }
        /// <summary>
        /// Reads the two strings by the positions ChangeDeviceName wrote them and forwards them
        /// unchanged. No checking of the name happens on this side.
        /// </summary>
        private static void ChangeDeviceName_DoWork(object sender, DoWorkEventArgs e)
        {
            Object[] args = e.Argument as Object[];
            String serialNumber = args[0] as String;
            String deviceName = args[1] as String;

            BriterelIpcServer server =
                (BriterelIpcServer)Activator.GetObject(
                    typeof(BriterelIpcServer),
                    "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

            e.Result = server.ChangeDeviceName(serialNumber, deviceName);

        }
        /// <summary>
        /// The count is boxed as an int at index 1, and ChangeDataSaveCount_DoWork unboxes it with
        /// an exact int cast. Passing another numeric type there, such as a long, would throw on
        /// unboxing.
        /// </summary>
        public static CC10ChangeDeviceSettingsResponseTelegram ChangeDataSaveCount(String serialNumber,
            int dataSaveCount)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    Object[] args = new Object[]
                        {
                            serialNumber, dataSaveCount
                        };
                    return SendRequestInBackground(args, ChangeDataSaveCount_DoWork)
     as CC10ChangeDeviceSettingsResponseTelegram;
                }
                return null;
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }
        private static void ChangeDataSaveCount_DoWork(object sender, DoWorkEventArgs e)
        {
            Object[] args = e.Argument as Object[];
            String serialNumber = args[0] as String;
            // Unboxing needs the exact boxed type, so this works only because ChangeDataSaveCount
            // boxed a plain int.
            int dataSaveCount = (int)args[1];

            BriterelIpcServer server =
                (BriterelIpcServer)Activator.GetObject(
                    typeof(BriterelIpcServer),
                    "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

            e.Result = server.ChangeDataSaveCount(serialNumber, dataSaveCount);
        }

        /// <summary>
        /// Same pattern as ChangeDataSaveCount, with the feed counter boxed as an int at index 1.
        /// </summary>
        public static CC10ChangeDeviceSettingsResponseTelegram ChangeFeedCounter(String serialNumber,
            int feedCounter)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    Object[] args = new Object[]
                        {
                            serialNumber, feedCounter
                        };
                    return SendRequestInBackground(args, ChangeFeedCounter_DoWork)
     as CC10ChangeDeviceSettingsResponseTelegram;
                }
                return null;
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }
        private static void ChangeFeedCounter_DoWork(object sender, DoWorkEventArgs e)
        {
            Object[] args = e.Argument as Object[];
            String serialNumber = args[0] as String;
            // An exact int unboxing that matches the array built in ChangeFeedCounter.
            int feedCounter = (int)args[1];

            BriterelIpcServer server =
                (BriterelIpcServer)Activator.GetObject(
                    typeof(BriterelIpcServer),
                    "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

            e.Result = server.ChangeFeedCounter(serialNumber, feedCounter);

        }

        /// <summary>
        /// Reads the network settings for one serial number. Its reply type is shared with
        /// EnableNetworkSettings and DisableNetworkSettings.
        /// </summary>
        public static CC12ChangeNetworkSettingsResponseTelegram GetNetworkSettings(
            String serialNumber)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    Object[] args = new Object[]
                        {
                            serialNumber
                        };
                    return SendRequestInBackground(args, GetNetworkSettings_DoWork)
     as CC12ChangeNetworkSettingsResponseTelegram;
                }
                return null;
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }
        private static void GetNetworkSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            Object[] args = e.Argument as Object[];
            String serialNumber = args[0] as String;

            BriterelIpcServer server =
                (BriterelIpcServer)Activator.GetObject(
                    typeof(BriterelIpcServer),
                    "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

            e.Result = server.GetNetworkSettings(serialNumber);

        }
        /// <summary>
        /// Packs five values in a fixed order: 0 is the serial number, 1 the TCP port as a boxed
        /// int, 2 the address, 3 the subnet mask and 4 the default gateway.
        /// EnableNetworkSettings_DoWork reads them by these indexes. The strings are forwarded as
        /// given, with no format checking on this side.
        /// </summary>
        public static CC12ChangeNetworkSettingsResponseTelegram EnableNetworkSettings(
            String serialNumber, int tcpPortNumber, String address,
            String subnetMask, String defaultGateway)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    Object[] args = new Object[]
                        {
                            serialNumber, tcpPortNumber, address,
                            subnetMask, defaultGateway
                        };
                    return SendRequestInBackground(args, EnableNetworkSettings_DoWork)
     as CC12ChangeNetworkSettingsResponseTelegram;
                }
                return null;
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }
        /// <summary>
        /// Any change to the argument order in EnableNetworkSettings has to be mirrored here.
        /// Otherwise the port unboxing at index 1 throws, or the strings land in the wrong
        /// parameters.
        /// </summary>
        private static void EnableNetworkSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            Object[] args = e.Argument as Object[];
            String serialNumber = args[0] as String;
            int tcpPortNumber = (int)args[1];
            String address = args[2] as String;
            String subnetMask = args[3] as String;
            String defaultGateway = args[4] as String;

            BriterelIpcServer server =
                (BriterelIpcServer)Activator.GetObject(
                    typeof(BriterelIpcServer),
                    "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

            e.Result = server.EnableNetworkSettings(serialNumber, tcpPortNumber,
                address, subnetMask, defaultGateway);

        }
        /// <summary>
        /// Sends only the serial number. It returns the same reply type as the other
        /// network-settings calls, or null when no channel is registered.
        /// </summary>
        public static CC12ChangeNetworkSettingsResponseTelegram DisableNetworkSettings(
            String serialNumber)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    Object[] args = new Object[]
                        {
                            serialNumber
                        };
                    return SendRequestInBackground(args, DisableNetworkSettings_DoWork)
     as CC12ChangeNetworkSettingsResponseTelegram;
                }
                return null;
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }
        private static void DisableNetworkSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            Object[] args = e.Argument as Object[];
            String serialNumber = args[0] as String;

            BriterelIpcServer server =
                (BriterelIpcServer)Activator.GetObject(
                    typeof(BriterelIpcServer),
                    "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

            e.Result = server.DisableNetworkSettings(serialNumber);

        }
        /// <summary>
        /// Requests device status for one serial number through the background or popup path. The
        /// reply is cast to CC14GetStatusResponseTelegram, and null comes back on cancellation or
        /// when no channel exists.
        /// </summary>
        public static CC14GetStatusResponseTelegram GetStatus(
            String serialNumber)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    Object[] args = new Object[]
                        {
                            serialNumber
                        };
                    return SendRequestInBackground(args, GetStatus_DoWork)
     as CC14GetStatusResponseTelegram;
                }
                return null;
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }
        private static void GetStatus_DoWork(object sender, DoWorkEventArgs e)
        {
            Object[] args = e.Argument as Object[];
            String serialNumber = args[0] as String;

            BriterelIpcServer server =
                (BriterelIpcServer)Activator.GetObject(
                    typeof(BriterelIpcServer),
                    "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

            e.Result = server.GetStatus(serialNumber);

        }

        /// <summary>
        /// Requests the error log for one serial number. It follows the same inline-or-popup flow
        /// and the same null and exception rules as the other telegram requests.
        /// </summary>
        public static CC16GetErrorLogResponseTelegram GetErrorLog(
            String serialNumber)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    Object[] args = new Object[]
                        {
                            serialNumber
                        };
                    return SendRequestInBackground(args, GetErrorLog_DoWork)
     as CC16GetErrorLogResponseTelegram;
                }
                return null;
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }
        private static void GetErrorLog_DoWork(object sender, DoWorkEventArgs e)
        {
            Object[] args = e.Argument as Object[];
            String serialNumber = args[0] as String;

            BriterelIpcServer server =
                (BriterelIpcServer)Activator.GetObject(
                    typeof(BriterelIpcServer),
                    "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

            e.Result = server.GetErrorLog(serialNumber);

        }
        /// <summary>
        /// Calls the proxy directly on the caller's thread, with no progress popup, and returns
        /// nothing. getMethod is forwarded unchanged.
        /// </summary>
        public static void GetNameCardImage(String serialNumber,
            int getMethod)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    BriterelIpcServer server =
                        (BriterelIpcServer)Activator.GetObject(
                            typeof(BriterelIpcServer),
                            "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

                    server.GetNameCardImage(serialNumber, getMethod);

                }
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }
        /// <summary>
        /// InitializeDevice and ForceInitialize build identical one-element arrays and share a
        /// reply type. They differ only in which remote method their _DoWork handler calls.
        /// </summary>
        public static CC25InitializeDeviceResponseTelegram InitializeDevice(
            String serialNumber)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    Object[] args = new Object[]
                        {
                            serialNumber
                        };
                    return SendRequestInBackground(args, InitializeDevice_DoWork)
     as CC25InitializeDeviceResponseTelegram;
                }
                return null;
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }
        private static void InitializeDevice_DoWork(object sender, DoWorkEventArgs e)
        {
            Object[] args = e.Argument as Object[];
            String serialNumber = args[0] as String;

            BriterelIpcServer server =
                (BriterelIpcServer)Activator.GetObject(
                    typeof(BriterelIpcServer),
                    "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

            e.Result = server.InitializeDevice(serialNumber);

        }
        /// <summary>
        /// Same flow as InitializeDevice, but its handler calls the daemon's ForceInitialize.
        /// </summary>
        public static CC25InitializeDeviceResponseTelegram ForceInitialize(
            String serialNumber)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    Object[] args = new Object[]
                        {
                            serialNumber
                        };
                    return SendRequestInBackground(args, ForceInitialize_DoWork)
     as CC25InitializeDeviceResponseTelegram;
                }
                return null;
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }
        private static void ForceInitialize_DoWork(object sender, DoWorkEventArgs e)
        {
            Object[] args = e.Argument as Object[];
            String serialNumber = args[0] as String;

            BriterelIpcServer server =
                (BriterelIpcServer)Activator.GetObject(
                    typeof(BriterelIpcServer),
                    "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

            e.Result = server.ForceInitialize(serialNumber);

        }
        /// <summary>
        /// Sends only the serial number. Inside SendRequestInBackground, this call blocks the
        /// current thread, or shows the modal popup, until the daemon replies.
        /// </summary>
        public static CC27StartFirmwareUpdateResponseTelegram StartFirmwareUpdate(
            String serialNumber)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    Object[] args = new Object[]
                        {
                            serialNumber
                        };
                    return SendRequestInBackground(args, StartFirmwareUpdate_DoWork)
     as CC27StartFirmwareUpdateResponseTelegram;
                }
                return null;
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }
        private static void StartFirmwareUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            Object[] args = e.Argument as Object[];
            String serialNumber = args[0] as String;

            BriterelIpcServer server =
                (BriterelIpcServer)Activator.GetObject(
                    typeof(BriterelIpcServer),
                    "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

            e.Result = server.StartFirmwareUpdate(serialNumber);

        }
        /// <summary>
        /// Sends the file name string, not the file contents, to the daemon. It is forwarded
        /// unchanged as index 1 of the argument array.
        /// </summary>
        public static CC29SendFirmwareFileResponseTelegram SendFirmwareFile(
            String serialNumber, String fileName)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    Object[] args = new Object[]
                        {
                            serialNumber, fileName
                        };
                    return SendRequestInBackground(args, SendFirmwareFile_DoWork)
     as CC29SendFirmwareFileResponseTelegram;
                }
                return null;
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }
        private static void SendFirmwareFile_DoWork(object sender, DoWorkEventArgs e)
        {
            Object[] args = e.Argument as Object[];
            String serialNumber = args[0] as String;
            String fileName = args[1] as String;

            BriterelIpcServer server =
                (BriterelIpcServer)Activator.GetObject(
                    typeof(BriterelIpcServer),
                    "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

            e.Result = server.SendFirmwareFile(serialNumber,
                fileName);

        }

        /// <summary>
        /// Asks the daemon to shut down and swallows every error, dropping the channel if the call
        /// fails. It then blocks the caller for 1000 ms before returning, whether the request
        /// succeeded, failed, or was skipped because no channel existed.
        /// </summary>
        public static void TerminateDaemonProgram()
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    BriterelIpcServer server =
                        (BriterelIpcServer)Activator.GetObject(
                            typeof(BriterelIpcServer),
                            "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

                    server.TerminateDaemonProgram();

                }
            }
            catch
            {
                Terminate();
            }
            // This pause runs outside the try block, so it always happens, including when the
            // remote call threw.
            System.Threading.Thread.Sleep(1000);
        }

        /// <summary>
        /// Runs a _DoWork handler and returns its reply as a BaseCaracalTelegram, or null. On a
        /// background thread it calls the handler inline. On a foreground thread it hands the
        /// handler to a modal ProgressPopup and waits. Errors reach the public caller either
        /// directly or wrapped in an Exception, and the caller's catch block then converts them.
        /// </summary>
        private static BaseCaracalTelegram
            SendRequestInBackground(Object[] args, DoWorkEventHandler eventHandler)
        {
            // The choice of path depends only on the current thread's IsBackground flag, not on
            // whether a message loop is running.
            if (Thread.CurrentThread.IsBackground == true)
            {
                // The worker here only serves as the sender argument. The handler is invoked
                // directly below, not through the worker's DoWork event, so it runs on the current
                // thread.
                using (BackgroundWorker worker =
                    new BackgroundWorker())
                {
                    worker.WorkerReportsProgress = true;
                    worker.WorkerSupportsCancellation = true;

                    DoWorkEventArgs e = new DoWorkEventArgs(args);

                    // The handler runs synchronously here, so any exception it throws propagates
                    // straight to the public caller's catch block and is wrapped there as
                    // IpcRequestFailed unless it is already a BriterelException.
                    eventHandler.Invoke(worker, e);
                    if (e.Cancel == true)
                    {
                        return null;
                    }
                    else
                    {
                        // A null result, or one that is not a BaseCaracalTelegram, comes back as
                        // null.
                        return (e.Result as BaseCaracalTelegram);
                    }
                }
            }
            else
            {
                // Foreground path: the request runs on the popup's BackgroundWorker while a modal
                // dialog with a marquee bar is shown.
                ProgressPopup progressPopup = new ProgressPopup();
                try
                {
                    progressPopup.ProgressBarStyle = ProgressBarStyle.Marquee;
                    progressPopup.SummaryMessage = "DNX100と通信中．．．";
                    progressPopup.DetailMessage = "";
                    progressPopup.Argument = args;
                    // The handler is attached to the popup's worker, and args is handed over
                    // through the popup's Argument property. The handler then receives it as
                    // e.Argument, exactly as in the inline path.
                    progressPopup.BackgroundWorker.DoWork += eventHandler;
                    // With the cancel button disabled, the user cannot press it while the request
                    // is running.
                    progressPopup.cancelButton.Enabled = false;
                    // ShowDialog blocks this thread until the popup closes. Cancelled, Error and
                    // Result are read only after it returns.
                    progressPopup.ShowDialog();
                    if (progressPopup.Cancelled == true)
                    {
                        return null;
                    }
                    else
                    {
                        if (progressPopup.Error != null)
                        {
                            // The worker's error is wrapped in a plain Exception, so the public
                            // caller's catch block wraps it again. For example, a
                            // BriterelException from the daemon ends up as
                            // BriterelException(IpcRequestFailed), then Exception, then the
                            // original as the innermost cause.
                            throw new Exception("", progressPopup.Error);
                        }
                        else
                        {
                            return (progressPopup.Result as BaseCaracalTelegram);
                        }
                    }
                }
                finally
                {
                    // Disposes the popup on every exit path, including the throw above.
                    if (progressPopup != null)
                    {
                        progressPopup.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Asks the daemon to send a broadcast search, with no return value. Any failure is
        /// swallowed after the channel is dropped, so callers never see an exception from this
        /// method.
        /// </summary>
        public static void BroadcastSearchRequest()
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    BriterelIpcServer server =
                        (BriterelIpcServer)Activator.GetObject(
                            typeof(BriterelIpcServer),
                            "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

                    server.BroadcastSearchRequest();
                }
            }
            catch
            {
                Terminate();
            }
        }

        /// <summary>
        /// Never throws. It returns the daemon's list, or a new empty list both when no channel is
        /// registered and when the request fails, in which case the channel is also dropped.
        /// </summary>
        public static List<DeviceManagementData> GetUdpBroadcastResult()
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                
                    BriterelIpcServer server =
                        (BriterelIpcServer)Activator.GetObject(
                            typeof(BriterelIpcServer),
                            "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

                    return server.GetUdpBroadcastResult();
                }
                return new List<DeviceManagementData>();
            }
            catch
            {
                Terminate();
                return new List<DeviceManagementData>();
            }
        }

        /// <summary>
        /// Packs the IP address as a string at index 0, the port as a boxed int at index 1 and
        /// keepConnection as a boxed bool at index 2. ConnectDeviceManually_DoWork unboxes them
        /// with exact casts, so the order and types must stay in step.
        /// </summary>
        public static CC02ConnectResponseTelegram ConnectDeviceManually(
            String ipAddress, int portNumber, bool keepConnection)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    Object[] args = new Object[]
                        {
                            ipAddress, portNumber, keepConnection
                        };
                    return SendRequestInBackground(args, ConnectDeviceManually_DoWork)
     as CC02ConnectResponseTelegram;
                }
                return null;
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
        }
        /// <summary>
        /// Reads the three values back by position. The int and bool casts are exact unboxings, and
        /// they throw InvalidCastException if the array was built with other types.
        /// </summary>
        private static void ConnectDeviceManually_DoWork(object sender, DoWorkEventArgs e)
        {
            Object[] args = e.Argument as Object[];
            String ipAddress = args[0] as String;
            int portNumber = (int)args[1];
            bool keepConnection = (bool)args[2];

            BriterelIpcServer server =
                (BriterelIpcServer)Activator.GetObject(
                    typeof(BriterelIpcServer),
                    "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

            e.Result = server.ConnectDeviceManually(ipAddress, portNumber, keepConnection);

        }

        /// <summary>
        /// Calls the proxy directly on the caller's thread and returns nothing. After success, or
        /// when no channel exists, it blocks for 1000 ms. If the call fails, the exception is
        /// rethrown from the catch block before that pause is reached.
        /// </summary>
        public static void DeviceDisconnectRequest(String serialNumber)
        {
            try
            {
                Initialize();
                if (icc != null)
                {
                    BriterelIpcServer server =
                        (BriterelIpcServer)Activator.GetObject(
                            typeof(BriterelIpcServer),
                            "ipc://" + Environment.UserName + ".lansano.briterel.df_connector_daemon/service");

                    server.DeviceDisconnectRequest(serialNumber);
                }
            }
            catch (Exception e)
            {
                Terminate();
                if (e is BriterelException)
                {
                    throw;
                }
                else
                {
                    throw new BriterelException(
                    BriterelErrorCode.IpcRequestFailed, "", e);
                }
            }
            // Reached only when no exception was thrown, unlike the pause in
            // TerminateDaemonProgram, which runs even after a failure.
            System.Threading.Thread.Sleep(1000);
        }

    }
}

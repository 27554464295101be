/*
 * Keeps three pieces of state under one lock on the shared instance: the live Caracal link for
 * each serial number, the device record built for it, and the errors devices report. Initialize
 * and Terminate start and stop the UDP and USB search threads. Callers such as the UDP thread's
 * TCP pass hand a link that answered its connect request to OnConnected. OnConnected writes the
 * record to the system database, seeds default image margins for the serial, settles a clash with
 * an existing link of the same serial, and tells DeviceManager. OnDisconnected undoes this only
 * for the registered link, and OnErrorStateChanged replaces one device's errors. These handlers
 * ask DummyForm to refresh the Caracal status when they change state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Forms.Daemon;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaCommon.Model.Daemon;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Util;

namespace LansaNo.Briterel.MiroviaCommon.Controller.Daemon
{
    /// <summary>
    /// カラカルとの接続状態を管理するクラス。
    /// </summary>
    public class CaracalDeviceMonitor
    {
        /// <summary>
        /// Holds the one link accepted for each serial. OnConnected decides which link wins when
        /// two arrive with the same serial, and OnDisconnected removes an entry only when the given
        /// link is the one stored here.
        /// </summary>
        private Dictionary<string, BaseCaracalIF> connectedCaracalMap    = new Dictionary<string, BaseCaracalIF>();        // 接続済みカラカル情報リスト Key：シリアル番号
        /// <summary>
        /// Keyed like connectedCaracalMap. OnConnected and OnDisconnected add or remove entries in
        /// both maps together for the same serial.
        /// </summary>
        private Dictionary<string, DeviceManagementData> deviceManagementMap = new Dictionary<string, DeviceManagementData>();   // 端末情報リスト Key：シリアル番号
        /// <summary>
        /// Flat list of errors from every device, told apart by their SerialNumber.
        /// OnErrorStateChanged stamps the serial on each entry, and OnDisconnected uses it to drop
        /// a device's entries.
        /// </summary>
        private List<CaracalErrorData> storedErrorList = new List<CaracalErrorData>();                                     // エラー情報リスト

        /// <summary>
        /// 本クラスのインスタンス
        /// </summary>
        private static CaracalDeviceMonitor instance = new CaracalDeviceMonitor();
        /// <summary>
        /// Single shared instance whose own reference is the lock taken by the lookup, connect,
        /// disconnect and error methods.
        /// </summary>
        public static CaracalDeviceMonitor Instance
        {
            get { return instance; }
        }


        /// <summary>
        /// 本クラスを初期化します。
        /// </summary>
        public void Initialize()
        {
            // The UDP and USB search threads run on their own until Terminate stops them.
            CaracalUdpSearchThread.Instance.Start();
            CaracalUsbSearchThread.Instance.Start();
        }


        /// <summary>
        /// 本クラスを終了します。
        /// </summary>
        public void Terminate()
        {
            CaracalUdpSearchThread.Instance.Stop();
            CaracalUsbSearchThread.Instance.Stop();
        }



        /// <summary>
        /// カラカルが接続されているか否か。
        /// </summary>
        /// <param name="serialNumber">シリアル番号</param>
        /// <returns>カラカルが接続されている：true、カラカルが接続されていない：false</returns>
        public bool IsConnected(string serialNumber)
        {
            // The lock keeps the check from racing the map updates in OnConnected and
            // OnDisconnected, but the answer can be stale once the lock is released.
            lock (this)
            {
                return connectedCaracalMap.ContainsKey(serialNumber);
            }
        }



        /// <summary>
        /// 双方向の接続が成立した際の処理。
        /// </summary>
        /// <param name="caracalIf"></param>
        public virtual void OnConnected(BaseCaracalIF caracalIf)
        {
            lock (this)
            {
                // The record is built fresh from the link on every connect. For a device already
                // stored, only its static address and port are taken from the database copy
                // further down.
                DeviceManagementData device = new DeviceManagementData();
                device.DeviceId = (int)DeviceIds.Caracal;
                device.SerialNumber = caracalIf.SerialNumber;
                device.FirmwareVersion = caracalIf.FwVersion.ToString(4);

                if (caracalIf.IsUsb)
                {
                    // USB links carry no network address, so StaticIp and StaticPortNumber are set
                    // only if a stored record supplies them below.
                    device.IpAddress = "";
                }
                else
                {
                    // A network link records its current address as both the live and the static
                    // address. When the record is inserted, this static address is what later TCP
                    // passes dial.
                    device.IpAddress = caracalIf.IpAddress;
                    device.StaticIp = caracalIf.IpAddress;
                    device.StaticPortNumber = caracalIf.TcpPort;
                }

                // A device with an empty serial is still put in both maps, but it is never saved to
                // the database and gets no default margins.
                if (device.SerialNumber != string.Empty && device.SerialNumber != null)
                {
                    SystemDatabaseModel systemModel = SystemDatabaseModel.Instance;
                    DeviceManagementData storedDevice = systemModel.GetDeviceManagement(device.SerialNumber);

                    if (storedDevice != null)
                    {
                        // Only the name is refreshed in the stored record. Its saved static
                        // address and port are kept and copied over the link's own values, so a
                        // reconnect from another address does not change the saved ones.
                        storedDevice.DeviceName = caracalIf.DeviceName;
                        systemModel.UpdateDeviceManagementData(storedDevice);

                        //メモリにも反映
                        device.DeviceName  = caracalIf.DeviceName;
                        device.StaticIp = storedDevice.StaticIp;
                        device.StaticPortNumber = storedDevice.StaticPortNumber;
                    }
                    else
                    {
                        device.DeviceName = caracalIf.DeviceName;
                        // First sighting of this serial: the whole in-memory record is saved,
                        // including the link's address as StaticIp for a network link.
                        systemModel.InsertDeviceManagementData(device);
                    }

                    // Runs only while CommonSettings reports no initialized image position for the
                    // serial. Left and right margins stay fixed at 71; only top and bottom are
                    // derived.
                    if (CommonSettings.IsImagePositionInitialized(caracalIf.SerialNumber) == false)
                    {
                        Padding fpadding = new Padding();
                        Padding bpadding = new Padding();
                        int fadjustedPadding;
                        int badjustedPadding;

                        //Top,Bottom以外は固定
                        fpadding.Left = 71;
                        fpadding.Right = 71;
                        bpadding.Left = 71;
                        bpadding.Right = 71;

                        //デフォルト値
                        fpadding.Top = 41;
                        fpadding.Bottom = 77;
                        bpadding.Top = 41;
                        bpadding.Bottom = 77;

                        //裏：値+ → 裏が下にくる
                        //裏：値- → 裏が上にくる
                        //表：値+ → 表が上にくる
                        //表：値- → 表が下にくる
                        fadjustedPadding = (int)Math.Round((caracalIf.FrontImagePosition - 5) * 0.5 * 23.6);
                        fpadding.Top = 0;
                        // Front: Top is cleared, and Bottom moves from 77 by the rounded offset
                        // (position − 5) × 0.5 × 23.6. Position 7 gives 23.6, rounded to 24, so
                        // Bottom is 101. Position 5 leaves 77, and position 3 gives −24, so Bottom
                        // is 53. Math.Round sends a .5 tie to the even integer.
                        fpadding.Bottom += fadjustedPadding;
                        //BackImagePosition
                        badjustedPadding = (int)Math.Round((caracalIf.BackImagePosition - 5) * 0.5 * 23.6);
                        // Back: the same offset is subtracted from Top 41 and Bottom is cleared.
                        // Position 3 gives −24, so Top becomes 65; position 7 gives 24, so Top
                        // becomes 17.
                        bpadding.Top -= badjustedPadding;
                        bpadding.Bottom = 0;

                        CommonSettings.SetFrontImagePosition(caracalIf.SerialNumber, fpadding);
                        CommonSettings.SetBackImagePosition(caracalIf.SerialNumber, bpadding);
                    }
                }

                // Clash rules for a serial that already has a link. If both are the same kind, the
                // old link is dropped and replaced. If the old one is USB and the new one is
                // network, the new one is refused. If the old one is network and the new one is
                // USB, the old one is dropped. The database write and margin seeding above have
                // already run, even when the new link is refused.
                if (connectedCaracalMap.ContainsKey(caracalIf.SerialNumber))
                {
                    BaseCaracalIF alreadyConnectedCaracalIF = connectedCaracalMap[caracalIf.SerialNumber];

                    // 種別（USB or Other）が同じ場合は既存を切断
                    if (alreadyConnectedCaracalIF.IsUsb == caracalIf.IsUsb)
                    {
                        try
                        {
                            // A failed disconnect is only logged, so the replacement still goes
                            // ahead.
                            alreadyConnectedCaracalIF.Disconnect();
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("切断処理に失敗", ex);
                        }
                    }

                    // 既存がUSB接続だった場合は既存の方が優先。
                    else if (alreadyConnectedCaracalIF.IsUsb && !caracalIf.IsUsb)
                    {
                        try
                        {
                            caracalIf.Disconnect();
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("切断処理に失敗", ex);
                        }
                        
                        // Leaves before either map, DeviceManager or the status form is touched,
                        // so the existing USB link stays registered.
                        return;
                    }

                    // その他の場合は新しい方が優先。
                    else
                    {
                        try
                        {
                            alreadyConnectedCaracalIF.Disconnect();
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("切断処理に失敗", ex);
                        }

                    }


                }


                // カラカル機器情報
                if (connectedCaracalMap.ContainsKey(caracalIf.SerialNumber))
                {
                    // After a replacement the serial is still a key, so the entry is overwritten;
                    // Add would throw on the duplicate key.
                    connectedCaracalMap[caracalIf.SerialNumber] = caracalIf;
                }
                else
                {
                    connectedCaracalMap.Add(caracalIf.SerialNumber, caracalIf);
                }

                // 端末情報
                if (deviceManagementMap.ContainsKey(caracalIf.SerialNumber))
                {
                    deviceManagementMap[caracalIf.SerialNumber] = device;
                }
                else
                {
                    deviceManagementMap.Add(caracalIf.SerialNumber, device);
                }

                // Called inside the lock, after both maps hold the new link and record.
                DeviceManager.Instance.OnDeviceConnected(device);
               
            }

            
            // Runs after the lock is released. The refused path returns earlier and skips it.
            DummyForm.Instance.ChangeCaracalStatus();
        }





        /// <summary>
        /// 切断時の処理。
        /// </summary>
        /// <param name="caracalIf"></param>
        public virtual void OnDisconnected(BaseCaracalIF caracalIf)
        {
            lock (this)
            {
                // Stays null when the serial has no record, and then DeviceManager is not told.
                DeviceManagementData disconnectedDevice = null;

                // Only the link that is registered for the serial is removed. A refused or replaced
                // link with the same serial leaves the live one in place.
                if (GetCaracalIF(caracalIf.SerialNumber) != caracalIf)
                {
                    return;
                }

                if (deviceManagementMap.ContainsKey(caracalIf.SerialNumber))
                {
                    disconnectedDevice = deviceManagementMap[caracalIf.SerialNumber];
                    deviceManagementMap.Remove(caracalIf.SerialNumber);
                }

                if (connectedCaracalMap.ContainsKey(caracalIf.SerialNumber))
                {
                    connectedCaracalMap.Remove(caracalIf.SerialNumber);
                }


                // エラー情報削除
                for (int i = 0; i < storedErrorList.Count; i++)
                {
                    CaracalErrorData errData = storedErrorList[i];

                    if (errData.SerialNumber == caracalIf.SerialNumber)
                    {
                        storedErrorList.RemoveAt(i);
                        // Steps back because RemoveAt shifts the next item into index i. For
                        // entries [A, A, B] and serial A, both A entries go and B stays.
                        i--;
                    }
                }

                if (disconnectedDevice != null)
                {
                    DeviceManager.Instance.OnDeviceDisconnected(disconnectedDevice);
                }
            }

            
            DummyForm.Instance.ChangeCaracalStatus();
        }



        /// <summary>
        /// カラカルIFを取得
        /// </summary>
        public BaseCaracalIF GetCaracalIF(string serialNumber)
        {
            // Monitor locks are re-entrant, so OnDisconnected can call this while already holding
            // the same lock.
            lock (this)
            {
                if (connectedCaracalMap.ContainsKey(serialNumber))
                {
                    return connectedCaracalMap[serialNumber];
                }
            }

            // An unknown serial gives null.
            return null;
        }



        /// <summary>
        /// エラー情報リスト
        /// </summary>
        public List<CaracalErrorData> ErrorList
        {
            // Returns the live list, not a copy; the connect, disconnect and error methods change
            // it under the instance lock.
            get { return storedErrorList; }
        }


        /// <summary>
        /// エラー情報が変更された際の処理。
        /// </summary>
        internal void OnErrorStateChanged(BaseCaracalIF caracalIF, List<CaracalErrorData> errorList)
        {
            // Replaces rather than merges: every stored error for this serial is dropped first, so
            // an empty errorList clears the device's errors.
            lock (this)
            {
                // エラー情報更新
                for (int i = 0; i < storedErrorList.Count; i++)
                {
                    CaracalErrorData errData = storedErrorList[i];

                    if (errData.SerialNumber == caracalIF.SerialNumber)
                    {
                        storedErrorList.RemoveAt(i);
                        i--;
                    }
                }
                foreach (CaracalErrorData errData in errorList)
                {
                    // The caller's own items are stamped with the link's serial and transport and
                    // then stored, so the same objects are shared with the caller's list.
                    errData.SerialNumber = caracalIF.SerialNumber;

                    if (caracalIF.IsUsb)
                    {
                        // USB errors get an empty address and IsUsb true, matching the empty
                        // IpAddress that OnConnected gives USB records.
                        errData.IpAddress = "";
                        errData.IsUsb = true;
                    }
                    else
                    {
                        errData.IpAddress = caracalIF.IpAddress;
                        errData.IsUsb = false;
                    }


                    storedErrorList.Add(errData);
                }


            }

            DummyForm.Instance.ChangeCaracalStatus();
        }
    }
}

// Stand-in for the commercial Windows Bluetooth library (wclBluetooth / wclCommunication / wclCommon) that no
// registry serves: only the types and members this program calls. It behaves as a machine with no Bluetooth
// adapter: the manager finds no radio, and every operation returns a non-zero error code (0 means success).
using System;

namespace wclBluetooth
{
    /// <summary>Error codes the stand-in returns.</summary>
    internal static class wclErrors
    {
        /// <summary>No Bluetooth adapter (radio) on this machine.</summary>
        public const int RadioUnavailable = 0x00050001;
        /// <summary>The GATT client is not connected.</summary>
        public const int ClientNotConnected = 0x00050002;
    }

    public delegate void wclBluetoothNumericComparisonEvent(object Sender, wclBluetoothRadio Radio, long Address, uint Number, out bool Confirm);
    public delegate void wclBluetoothPasskeyRequestEvent(object Sender, wclBluetoothRadio Radio, long Address, out uint Passkey);
    public delegate void wclBluetoothPinRequestEvent(object Sender, wclBluetoothRadio Radio, long Address, out string Pin);
    public delegate void wclBluetoothDeviceFoundEvent(object Sender, wclBluetoothRadio Radio, long Address);
    public delegate void wclBluetoothEvent(object Sender, wclBluetoothRadio Radio);
    public delegate void wclBluetoothResultEvent(object Sender, wclBluetoothRadio Radio, int Error);
    public delegate void wclClientConnectionEvent(object Sender, int Error);
    public delegate void wclGattCharacteristicChangedEvent(object Sender, ushort Handle, byte[] Value);

    /// <summary>Bluetooth manager: lists the machine's radios (none here).</summary>
    public class wclBluetoothManager
    {
        /// <summary>
        /// This stub never raises any of these events, because Open finds no radio and Discover
        /// always fails; with a real adapter the library raises the discovering events and
        /// OnDeviceFound while a discovery runs.
        /// </summary>
        public event wclBluetoothNumericComparisonEvent OnNumericComparison;
        public event wclBluetoothPasskeyRequestEvent OnPasskeyRequest;
        public event wclBluetoothPinRequestEvent OnPinRequest;
        public event wclBluetoothDeviceFoundEvent OnDeviceFound;
        public event wclBluetoothEvent OnDiscoveringStarted;
        public event wclBluetoothResultEvent OnDiscoveringCompleted;

        /// <summary>Opens the manager: fails, there is no adapter.</summary>
        public int Open() { return wclErrors.RadioUnavailable; }

        public int Close() { return 0; }

        /// <summary>Number of radios found: 0.</summary>
        public int Count { get { return 0; } }

        public wclBluetoothRadio this[int Index] { get { throw new ArgumentOutOfRangeException(nameof(Index)); } }
    }

    /// <summary>A Bluetooth radio (adapter). None exists here, so every call fails.</summary>
    public class wclBluetoothRadio
    {
        public bool Available { get { return false; } }

        public int GetRemoteDeviceType(long Address, out wclBluetoothDeviceType DevType)
        {
            DevType = wclBluetoothDeviceType.dtUnknown;
            return wclErrors.RadioUnavailable;
        }

        public int GetRemoteName(long Address, out string DevName)
        {
            DevName = "";
            return wclErrors.RadioUnavailable;
        }

        public int GetRemoteRssi(long Address, out sbyte Rssi)
        {
            Rssi = 0;
            return wclErrors.RadioUnavailable;
        }

        public int Discover(byte Timeout, wclBluetoothDiscoverKind Kind) { return wclErrors.RadioUnavailable; }

        public int Terminate() { return wclErrors.RadioUnavailable; }
    }

    public enum wclBluetoothDeviceType { dtClassic, dtBle, dtMixed, dtUnknown }

    public enum wclBluetoothDiscoverKind { dkBle }

    /// <summary>GATT client: cannot connect without an adapter; stays disconnected.</summary>
    public class wclGattClient
    {
        /// <summary>
        /// These events are never raised here, since Connect always returns an error before any
        /// link exists; the real client raises OnConnect when a connection attempt ends and
        /// OnCharacteristicChanged for subscribed values.
        /// </summary>
        public event wclClientConnectionEvent OnConnect;
        public event wclClientConnectionEvent OnDisconnect;
        public event wclGattCharacteristicChangedEvent OnCharacteristicChanged;

        public long Address { get; set; }

        public wclCommunication.wclClientState State { get { return wclCommunication.wclClientState.csDisconnected; } }

        public int Connect(wclBluetoothRadio Radio) { return wclErrors.RadioUnavailable; }

        public int Disconnect() { return wclErrors.ClientNotConnected; }

        public int ReadServices(wclGattOperationFlag OperationFlag, out wclGattService[] Services)
        {
            Services = null;
            return wclErrors.ClientNotConnected;
        }

        public int ReadCharacteristics(wclGattService Service, wclGattOperationFlag OperationFlag, out wclGattCharacteristic[] Characteristics)
        {
            Characteristics = null;
            return wclErrors.ClientNotConnected;
        }

        public int ReadDescriptors(wclGattCharacteristic Characteristic, wclGattOperationFlag OperationFlag, out wclGattDescriptor[] Descriptors)
        {
            Descriptors = null;
            return wclErrors.ClientNotConnected;
        }

        public int Subscribe(wclGattCharacteristic Characteristic) { return wclErrors.ClientNotConnected; }

        public int Unsubscribe(wclGattCharacteristic Characteristic) { return wclErrors.ClientNotConnected; }

        public int WriteClientConfiguration(wclGattCharacteristic Characteristic, bool Subscribe, wclGattOperationFlag OperationFlag, wclGattProtectionLevel Protection)
        {
            return wclErrors.ClientNotConnected;
        }

        public int WriteCharacteristicValue(wclGattCharacteristic Characteristic, byte[] Value, wclGattProtectionLevel Protection)
        {
            return wclErrors.ClientNotConnected;
        }
    }

    public struct wclGattUuid
    {
        public bool IsShortUuid;
        public ushort ShortUuid;
        public Guid LongUuid;
    }

    public struct wclGattService
    {
        public wclGattUuid Uuid;
        public ushort Handle;
    }

    public struct wclGattCharacteristic
    {
        public wclGattUuid Uuid;
        public ushort ServiceHandle;
        public ushort Handle;
        public ushort ValueHandle;
        public bool IsBroadcastable;
        public bool IsReadable;
        public bool IsWritable;
        public bool IsWritableWithoutResponse;
        public bool IsSignedWritable;
        public bool IsNotifiable;
        public bool IsIndicatable;
        public bool HasExtendedProperties;
    }

    public struct wclGattDescriptor
    {
        public wclGattUuid Uuid;
        public ushort ServiceHandle;
        public ushort CharacteristicHandle;
        public ushort Handle;
        public wclGattDescriptorType DescriptorType;
    }

    public enum wclGattDescriptorType
    {
        dtCharacteristicExtendedProperties,
        dtCharacteristicUserDescription,
        dtClientCharacteristicConfiguration,
        dtServerCharacteristicConfiguration,
        dtCharacteristicFormat,
        dtCharacteristicAggregateFormat
    }

    public enum wclGattOperationFlag { goNone, goReadFromDevice, goReadFromCache }

    public enum wclGattProtectionLevel { plNone, plAuthentication, plEncryption, plEncryptionAndAuthentication }
}

namespace wclCommunication
{
    public enum wclClientState { csDisconnected, csConnecting, csConnected }
}

// Imported by the BLE searcher without using any of its types; a namespace with no type is not emitted.
namespace wclCommon { internal static class NamespaceMarker { } }

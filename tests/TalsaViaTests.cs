using System.Linq;
using TalsaVia;
using BACnetEnums;
using Xunit;

namespace Tests
{
    public class TalsaViaTests
    {
        static bool Contains(byte[] data, byte[] part)
        {
            for (int i = 0; i + part.Length <= data.Length; i++)
                if (data.Skip(i).Take(part.Length).SequenceEqual(part))
                    return true;
            return false;
        }

        [Fact]
        public void ReadPropertyObjectListOfLocalDeviceHoldsDeviceAndItsValues()
        {
            BACnetObjectCenter.myDevice = new device(1234);
            objutility.InitAV(2);
            objutility.InitBV(2);
            ReadPropertyRequest request = new ReadPropertyRequest();
            request.BACnetReadAccessData = new BACnet_Read_Access_Data(BACNET_OBJECT_TYPE.OBJECT_DEVICE, 1234, BACNET_PROPERTY_ID.PROP_OBJECT_LIST);

            BacnetPDU served = BacnetPDU.Decode(request.Encode, null, 0);

            Assert.Equal((byte)BACNET_PDU_TYPE.PDU_TYPE_COMPLEX_ACK, served.AckPdu[0]);
            Assert.True(Contains(served.AckPdu, bacdcode.encode_application_object_id(BACNET_OBJECT_TYPE.OBJECT_DEVICE, 1234)));
            Assert.True(Contains(served.AckPdu, bacdcode.encode_application_object_id(BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 1)));
            Assert.True(Contains(served.AckPdu, bacdcode.encode_application_object_id(BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE, 1)));
        }
    }
}

/*
 * Builds an encoded mail barcode string through the native usps4cb library. GetBarCode joins the
 * tracking parts and passes them, with the routing code, to Encode. Encode calls the P/Invoke
 * entry point with a preallocated StringBuilder, turns any nonzero return code into an exception,
 * and strips '\x07' characters from both ends of the output.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Jury.WPF.Utility
{
	public class IntelligentMailBarcode
    {
        /// <summary>
        /// Cdecl ANSI import: both inputs are marshalled as LPStr, and the StringBuilder is the
        /// output buffer the native code fills.
        /// </summary>
        [DllImport("usps4cb.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int USPS4CB([MarshalAs(UnmanagedType.LPStr)] string TrackString, [MarshalAs(UnmanagedType.LPStr)] string RouteString, [MarshalAs(UnmanagedType.LPStr)] StringBuilder buf);

        public static string Encode(string TrackingNumber, string RouteNumber)
        {
            StringBuilder buf = new StringBuilder(65);

            int i = USPS4CB(TrackingNumber, RouteNumber, buf);
            if (i != 0)
                throw new InvalidOperationException("Barcode encoding failed with error code " + i + ".");

			return buf.ToString().Trim(new Char[] { '\x07' });
		}

		public static string GetBarCode(string barcodeID, string serviceTypeID, string mailerID, string serialNumber, string routingCode)
		{
			// Plain concatenation in this order, with no padding or validation, e.g. "12", "345",
			// "6789" and "0" give "1234567890".
			var trackingNumber = barcodeID + serviceTypeID + mailerID + serialNumber;
			return Encode(trackingNumber, routingCode);
		}
	}
}

/*
 * Maps an integer document status to the bytes of an embedded PNG image for display. Convert
 * compares the value with the DocStatusCode members, and each listed status picks a file name.
 * GetResourceTextFile prefixes that name with a manifest resource path and reads the resource
 * stream into a byte array. None and any unlisted code give null.
 */
using Jury.Domain.Entities;
using System;
using System.IO;
using System.Windows.Data;


namespace Jury.WPF.Utility
{
	public class DocStatusImageConverter : IValueConverter
	{
		public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
		{
			// Unboxing to int means a null value throws NullReferenceException and a boxed non-int
			// throws InvalidCastException.
			switch ((int)value)
			{
				case (int)DocStatusCode.Pending:
					return GetResourceTextFile("doc.png");
				case (int)DocStatusCode.Processed:
					return GetResourceTextFile("doc-s.png");
				case (int)DocStatusCode.Returned:
					return GetResourceTextFile("doc-r.png");
				case (int)DocStatusCode.CannotProcess:
					return GetResourceTextFile("doc-e.png");
				case (int)DocStatusCode.Printed:
					return GetResourceTextFile("doc-p.png");
				case (int)DocStatusCode.Uploaded:
					return GetResourceTextFile("doc-u.png");
				case (int)DocStatusCode.None:
				default:
					return null;

			}
		}

		public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
		{			
			// Any binding that writes a value back through this converter throws here.
			throw new NotImplementedException();
		}

		public byte[] GetResourceTextFile(string filename)
		{
			// The resource name is the fixed prefix plus the file name, so "doc-s.png" becomes
			// "Jury.WPF.Images._32.doc-s.png". The buffer is sized from the stream length.
			using (var str = this.GetType().Assembly.GetManifestResourceStream("Jury.WPF.Images._32."+ filename))
			using (var sr = new StreamReader(str))
			{
				var bytes = new byte[str.Length];
				str.Read(bytes, 0, bytes.Length);
				return bytes;
			}
		}
	}
}

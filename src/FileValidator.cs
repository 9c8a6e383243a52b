using System;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Xml;

namespace alrador.veeXChange
{
	public class FileValidator
	{
		/// <summary>
		/// The flag is static and reset on each call, so concurrent validations would share one
		/// result.
		/// </summary>
		private static bool isValid = true;
		protected FileValidator()
		{}

		public static bool validateFile(string filename)
		{
			isValid = true;
			// Create an XML reader for this file.
			XmlTextReader tr = new XmlTextReader(filename);
			// Create the validating reader and specify schema validation.
			XmlValidatingReader vr = new XmlValidatingReader(tr);
			vr.ValidationType = ValidationType.Schema;
			vr.ValidationEventHandler += new ValidationEventHandler(OnValidationEvent);
			// Reading to the end raises every schema error through OnValidationEvent. Malformed
			// XML throws from Read instead, and that is not caught here, though the file is closed.
			try
			{
				while (vr.Read()){}
			}
			finally
			{
				vr.Close();
			}
			
			if (isValid)
				Console.WriteLine("Document is valid");
			else
				Console.WriteLine("Document is invalid");
			return isValid;
		}


		public static void OnValidationEvent(object sender, ValidationEventArgs args)
		{
			isValid = false;
			Console.WriteLine("Validation event\n" + args.Message);
		}
	}
}

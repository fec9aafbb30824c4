// Stand-in for MultipartDataMediaFormatter's FormMultipartEncodedMediaTypeFormatter: reads a
// multipart/form-data body into a model. Each part is matched by its name to a public settable
// property (any case); a part with a file name becomes an HttpFile, the others are converted from
// their text to the property's type. Parts without a matching property are ignored; a text the type
// cannot take is reported to Web API as a model error.
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading.Tasks;
using MultipartDataMediaFormatter.Infrastructure;

namespace MultipartDataMediaFormatter
{
    public class FormMultipartEncodedMediaTypeFormatter : MediaTypeFormatter
    {
        public FormMultipartEncodedMediaTypeFormatter()
        {
            SupportedMediaTypes.Add(new MediaTypeHeaderValue("multipart/form-data"));
        }

        public override bool CanReadType(Type type)
        {
            return type.IsClass && type != typeof(string) && type.GetConstructor(Type.EmptyTypes) != null;
        }

        public override bool CanWriteType(Type type) => false;

        public override async Task<object> ReadFromStreamAsync(Type type, Stream readStream, HttpContent content, IFormatterLogger formatterLogger)
        {
            var provider = await content.ReadAsMultipartAsync();
            var model = Activator.CreateInstance(type);
            foreach (var part in provider.Contents)
            {
                var disposition = part.Headers.ContentDisposition;
                var name = Unquote(disposition?.Name);
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }
                var property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null || !property.CanWrite)
                {
                    continue;
                }

                var fileName = Unquote(disposition.FileName ?? disposition.FileNameStar);
                if (fileName != null || property.PropertyType == typeof(HttpFile))
                {
                    if (property.PropertyType == typeof(HttpFile))
                    {
                        var buffer = await part.ReadAsByteArrayAsync();
                        property.SetValue(model, new HttpFile(fileName, buffer));
                    }
                    continue;
                }

                var text = await part.ReadAsStringAsync();
                if (text.Length == 0 && property.PropertyType != typeof(string))
                {
                    // An empty field leaves a number, flag or date at its default.
                    continue;
                }
                try
                {
                    property.SetValue(model, Convert(text, property.PropertyType));
                }
                catch (Exception ex)
                {
                    // A text the property's type cannot take is a model error, as with Web API's own binding.
                    formatterLogger?.LogError(name, ex);
                }
            }
            return model;
        }

        private static object Convert(string text, Type type)
        {
            if (type == typeof(string))
            {
                return text;
            }
            return TypeDescriptor.GetConverter(type).ConvertFromString(null, CultureInfo.InvariantCulture, text);
        }

        private static string Unquote(string text) => text?.Trim('"');
    }
}

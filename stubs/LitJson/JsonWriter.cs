// Replaces the LitJson library's JsonWriter, on System.Text.Json.
using System.IO;
using System.Text;
using System.Text.Json;

namespace LitJson
{
    /// <summary>
    /// Writes JSON token by token into a StringBuilder; the text is there after each call.
    /// </summary>
    public class JsonWriter
    {
        private readonly StringBuilder sb;
        private readonly MemoryStream stream = new MemoryStream();
        private readonly Utf8JsonWriter writer;

        public JsonWriter(StringBuilder sb)
        {
            this.sb = sb;
            writer = new Utf8JsonWriter(stream);
        }

        public void WriteObjectStart()
        {
            writer.WriteStartObject();
            Flush();
        }

        public void WriteObjectEnd()
        {
            writer.WriteEndObject();
            Flush();
        }

        public void WritePropertyName(string name)
        {
            writer.WritePropertyName(name);
            Flush();
        }

        public void Write(int value)
        {
            writer.WriteNumberValue(value);
            Flush();
        }

        public void Write(string value)
        {
            writer.WriteStringValue(value);
            Flush();
        }

        public void Write(bool value)
        {
            writer.WriteBooleanValue(value);
            Flush();
        }

        private void Flush()
        {
            writer.Flush();
            sb.Append(Encoding.UTF8.GetString(stream.GetBuffer(), 0, (int)stream.Length));
            stream.SetLength(0);
        }
    }
}

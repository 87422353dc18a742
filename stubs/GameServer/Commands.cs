// Stands in for the game server: the command table (commands.txt: CMD name, request type, response
// type, taken from the client's source; a reply the client never reads is a bare MessageResponse; a fourth
// word "noreply" marks a request that is printed but not answered, the player's own moves, whose response
// type is another player's move pushed from the console) and the conversions between wire messages, JSON and bytes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using ProtoBuf.Meta;

namespace GameServer
{
    public class Commands
    {
        private readonly Dictionary<int, Type> _requestTypes = new Dictionary<int, Type>();
        private readonly Dictionary<int, Type> _responseTypes = new Dictionary<int, Type>();
        private readonly HashSet<int> _noReply = new HashSet<int>();
        private readonly JsonSerializerOptions _json;

        public Commands(string path)
        {
            _json = new JsonSerializerOptions();
            _json.PropertyNameCaseInsensitive = true;
            _json.PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate;
            _json.Converters.Add(new JsonStringEnumConverter());
            _json.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;

            Assembly game = typeof(CMD).Assembly;
            foreach (string raw in File.ReadAllLines(path))
            {
                string[] parts = raw.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 3 || parts.Length > 4 || parts[0].StartsWith("#"))
                {
                    continue;
                }
                CMD cmd;
                if (!Enum.TryParse(parts[0], out cmd))
                {
                    Console.WriteLine("! commands.txt: no command " + parts[0]);
                    continue;
                }
                Add(_requestTypes, game, (int)cmd, parts[1]);
                Add(_responseTypes, game, (int)cmd, parts[2]);
                if (parts.Length == 4 && parts[3] == "noreply")
                {
                    _noReply.Add((int)cmd);
                }
            }
        }

        private static void Add(Dictionary<int, Type> table, Assembly game, int cmd, string typeName)
        {
            if (typeName == "-")
            {
                return;
            }
            Type type = game.GetType("ixteTro." + typeName);
            if (type == null)
            {
                Console.WriteLine("! commands.txt: no wire type ixteTro." + typeName);
                return;
            }
            table[cmd] = type;
        }

        public static string Name(int cmd)
        {
            return Enum.IsDefined(typeof(CMD), cmd) ? ((CMD)cmd).ToString() : cmd.ToString();
        }

        /// <summary>
        /// A command name (or number) typed on the console; -1 if there is none.
        /// </summary>
        public static int Parse(string name)
        {
            CMD cmd;
            if (Enum.TryParse(name, true, out cmd))
            {
                return (int)cmd;
            }
            return -1;
        }

        public Type RequestType(int cmd)
        {
            Type type;
            return _requestTypes.TryGetValue(cmd, out type) ? type : null;
        }

        public Type ResponseType(int cmd)
        {
            Type type;
            return _responseTypes.TryGetValue(cmd, out type) ? type : null;
        }

        /// <summary>
        /// Whether a request of this command gets an answer: it has a response type and no "noreply".
        /// </summary>
        public bool Answers(int cmd)
        {
            return _responseTypes.ContainsKey(cmd) && !_noReply.Contains(cmd);
        }

        public string ToJson(object message)
        {
            return JsonSerializer.Serialize(message, message.GetType(), _json);
        }

        /// <summary>
        /// The JSON as the command's response; missing fields default, a missing messageResponse is state 0.
        /// </summary>
        public object FromJson(int cmd, string json)
        {
            Type type = ResponseType(cmd);
            if (type == null)
            {
                throw new InvalidOperationException(Name(cmd) + " has no response type in commands.txt");
            }
            object message = JsonSerializer.Deserialize(json, type, _json);
            if (message == null)
            {
                message = Activator.CreateInstance(type);
            }
            SetSuccess(message);
            return message;
        }

        public object Decode(Type type, byte[] data)
        {
            return RuntimeTypeModel.Default.Deserialize(type, new MemoryStream(data));
        }

        public byte[] Encode(object message)
        {
            MemoryStream stream = new MemoryStream();
            RuntimeTypeModel.Default.Serialize(stream, message);
            return stream.ToArray();
        }

        /// <summary>
        /// The plain answer to a request: state 0 and every same-named property of the same type copied.
        /// </summary>
        public object Answer(int cmd, object request)
        {
            object response = Activator.CreateInstance(ResponseType(cmd));
            SetSuccess(response);
            if (request == null)
            {
                return response;
            }
            foreach (PropertyInfo to in response.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                PropertyInfo from = request.GetType().GetProperty(to.Name, BindingFlags.Public | BindingFlags.Instance);
                if (from == null || from.PropertyType != to.PropertyType || !from.CanRead || !to.CanRead)
                {
                    continue;
                }
                object value = from.GetValue(request);
                if (to.CanWrite)
                {
                    to.SetValue(response, value);
                }
                else if (value is IList && to.GetValue(response) is IList)
                {
                    IList list = (IList)to.GetValue(response);
                    list.Clear();
                    foreach (object item in (IList)value)
                    {
                        list.Add(item);
                    }
                }
            }
            return response;
        }

        private static void SetSuccess(object message)
        {
            PropertyInfo property = message.GetType().GetProperty("messageResponse");
            if (property != null && property.PropertyType == typeof(ixteTro.MessageResponse)
                && property.CanWrite && property.GetValue(message) == null)
            {
                ixteTro.MessageResponse state = new ixteTro.MessageResponse();
                state.state = 0;
                property.SetValue(message, state);
            }
        }
    }
}

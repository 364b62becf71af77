using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace encoder.Tests
{
    // The stand-in video host that ./run.sh test brings up: its videos folder and its log.
    static class Host
    {
        static string Env(string name)
        {
            return Environment.GetEnvironmentVariable(name) ?? throw new InvalidOperationException(name + " is unset: run the tests with ./run.sh test");
        }

        public static string Proxy => "127.0.0.1:" + Env("VIDEOHOST_PORT") + ":user:password";

        public static string Videos => Env("VIDEOHOST_VIDEOS");

        public static string State => Env("VIDEOHOST_STATE");

        public static string NewName()
        {
            return "v" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        // A generated video for the host to hand out; its name without .mp4.
        public static string Video()
        {
            string name = NewName();
            Ui.Video(Path.Combine(Videos, name + ".mp4"));
            return name;
        }

        // The requests the host answered on one path, oldest first.
        public static List<JObject> Log(string path)
        {
            string log = Path.Combine(State, "requests.log");
            string[] lines = File.Exists(log) ? File.ReadAllText(log).Split('\n') : new[] { "" };
            return lines.Take(lines.Length - 1).Select(JObject.Parse).Where(l => (string)l["path"] == path).ToList();
        }

        public static List<JObject> Uploads(string originVideo)
        {
            return Log("/upload").Where(l => (string)l["fields"]["originVideo"] == originVideo).ToList();
        }

        public static List<JObject> Failed(string originVideo)
        {
            return Log("/callFaildEncoder").Where(l => (string)l["query"]["slug"] == originVideo).ToList();
        }

        // The videoID the host gave with a video.
        public static string VideoID(string originVideo)
        {
            return (string)Log("/getVideoEncoder").Single(l => (string)l["reply"]["originVideo"] == originVideo)["reply"]["videoID"];
        }

        public static int NoVideo(string name)
        {
            return Log("/getVideoEncoder").Count(l => (string)l["query"]["name"] == "g" + name && (string)l["reply"]["videoID"] == "no");
        }
    }
}

/*
 * Runs a Telegram group bot that polls for updates and handles each incoming message in one
 * handler. It greets members on join messages and replies to /me with the sender's numeric id. One
 * fixed account can switch a chat off or on, and the bot deletes text messages in switched-off
 * chats.
 */
using System;
using System.Linq;
using Telegram.Bot;

namespace TeleBot
{
    class Program
    {
        private static readonly TelegramBotClient Bot = new TelegramBotClient(Environment.GetEnvironmentVariable("TELEGRAM_TOKEN") ?? "YOUR_BOT_TOKEN");
        public static long chatoffid;
        public static string offbtn = "0";
        /// <summary>
        /// A HashSet, so a repeated /gpoff adds no duplicate and /gpon on a chat not in the set
        /// changes nothing.
        /// </summary>
        public static System.Collections.Generic.HashSet<long> chatoffids = new();
        static void Main(string[] args)
        {
            Bot.OnMessage += Bot_OnMessage;
            Bot.StartReceiving();
            // Receiving continues in the background while this call blocks; entering a line lets
            // Main reach StopReceiving.
            Console.ReadLine();
            Bot.StopReceiving();
        }

        public static void Bot_OnMessage(object sender, Telegram.Bot.Args.MessageEventArgs e)
        {
            var text = e.Message.Text;
            var cid = e.Message.Chat.Id;
            var mid = e.Message.MessageId;
            var senderid = e.Message.From.Id;
            var senderidtext = Convert.ToString(senderid);
            // A null LastName concatenates as empty, so this still builds a name.
            var sendername = e.Message.From.FirstName + " " + e.Message.From.LastName;
            var username = e.Message.From.Username;
            if (e.Message.Type == Telegram.Bot.Types.Enums.MessageType.NewChatMembers )
            {
             Bot.SendTextMessageAsync(e.Message.Chat.Id, "به گروه خوش آمدید  " + sendername + username);
            }

            if (e.Message.Type == Telegram.Bot.Types.Enums.MessageType.Text)
            {

                if (text == "/me") Bot.SendTextMessageAsync(cid, Convert.ToString(senderid));

                // The sender id is compared as text against one fixed id, so only that account can
                // switch chats.
                if (text == "/gpoff" && senderidtext == "107151775")
                {
                    offbtn = "1";
                    Bot.SendTextMessageAsync(cid, "گروه به دستور ادمین خاموش شد");
                    chatoffid = cid;
                    chatoffids.Add(cid);
                }

                if (text == "/gpon" && senderidtext == "107151775")
                {
                    Bot.SendTextMessageAsync(cid, "گروه به دستور ادمین روشن شد");
                    offbtn = "0";
                    chatoffids.Remove(cid);
                }
                // This check runs after both commands in the same call, so the set as just changed
                // decides this message.
                if (text.Contains("") && chatoffids.Contains(cid))
                {
                    Bot.DeleteMessageAsync(cid, mid);
                }
            }
        }
    }
}

// Stand-in for the Telegram.Bot 15 client members that Program calls, handed on to Telegram.Bot 22.
using System;
using System.Threading;
using System.Threading.Tasks;
using Telegram.Bot;
using Telegram.Bot.Args;
using Telegram.Bot.Types;

namespace TeleBot
{
    public class TelegramBotClient : Telegram.Bot.TelegramBotClient
    {
        private readonly CancellationTokenSource receiving = new();
        public new event EventHandler<MessageEventArgs> OnMessage;

        public TelegramBotClient(string token)
            : base(new TelegramBotClientOptions(token, Environment.GetEnvironmentVariable("TELEGRAM_API"))) { }

        /// <summary>
        /// Polling errors are dropped in this stub, whereas Telegram.Bot 15 raised them through its
        /// OnReceiveError and OnReceiveGeneralError events.
        /// </summary>
        public void StartReceiving() => this.StartReceiving((_, update, _) =>
        {
            if (update.Message != null) OnMessage?.Invoke(this, new MessageEventArgs(update.Message));
        }, (_, _, _) => { }, cancellationToken: receiving.Token);

        public void StopReceiving() => receiving.Cancel();

        public Task<Message> SendTextMessageAsync(long chatId, string text) => this.SendMessage(chatId, text);

        public Task DeleteMessageAsync(long chatId, int messageId) => this.DeleteMessage(chatId, messageId);
    }
}

namespace Telegram.Bot.Args
{
    public class MessageEventArgs(Message message) : EventArgs
    {
        public Message Message { get; } = message;
    }
}

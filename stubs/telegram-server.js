// Stand-in for Telegram's Bot API server (npm telegram-test-api), on localhost:9000.
new (require('telegram-test-api'))().start();

// Stand-ins for the namespaces that scripts name only in a using line (the pooling, sound-manager and chat
// assets): declaring each is the least that makes the line compile.
namespace PathologicalGames { }
namespace DigitalRuby.SoundManagerNamespace { }
namespace Hello.Chat { }
namespace Hello.Chat.GarenaToken { }

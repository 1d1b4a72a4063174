using System.Runtime.CompilerServices;

#if UNITY_ANDROID
[assembly:InternalsVisibleTo("GooglePlayGames.Unity.Android15017")]
#elif UNITY_IOS
[assembly:InternalsVisibleTo("GooglePlayGames.Unity.Android")]
#else
[assembly:InternalsVisibleTo("GooglePlayGames.Unity")]
#endif

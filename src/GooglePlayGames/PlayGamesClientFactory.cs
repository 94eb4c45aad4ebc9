namespace GooglePlayGames
{
    /// <summary>
    /// Plugin factory class.  Provides convenient methods for creating products of this plugin.
    /// </summary>
    class PlayGamesClientFactory
    {
        /// <summary>
        /// Creates the platform client.
        /// </summary>
        /// <returns>The IPlayGamesClient that will be used as the default client.</returns>
        internal static GooglePlayGames.BasicApi.IPlayGamesClient GetPlatformPlayGamesClient()
        {
        #if UNITY_ANDROID
            return new GooglePlayGames.Android.AndroidClient();
        #else
            return null;
        #endif
        }

    }
}

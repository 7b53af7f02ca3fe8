// Stand-in for the iTunes player's COM library (iTunesLib). The player is another program and is
// not rebuilt: all iTunesAppClass objects share its one player state, and PlayPause toggles it
// between playing and paused, as pressing play in iTunes would.
namespace iTunesLib
{
    public enum ITPlayerState
    {
        ITPlayerStateStopped = 0,
        ITPlayerStatePlaying = 1,
        ITPlayerStatePaused = 2
    }

    public interface iTunesApp
    {
        ITPlayerState PlayerState { get; }

        void PlayPause();
    }

    public class iTunesAppClass : iTunesApp
    {
        private static ITPlayerState s_state = ITPlayerState.ITPlayerStateStopped;

        public ITPlayerState PlayerState
        {
            get { return s_state; }
        }

        public void PlayPause()
        {
            s_state = s_state == ITPlayerState.ITPlayerStatePlaying ? ITPlayerState.ITPlayerStatePaused : ITPlayerState.ITPlayerStatePlaying;
        }
    }
}

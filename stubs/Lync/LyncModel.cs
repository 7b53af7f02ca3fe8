// Stand-in for the Lync client program as its SDK (Microsoft.Lync.Model) shows it. The client is a
// host program and is not rebuilt: this keeps the state of its calls and raises the client's
// events when that state changes, as the client does: a moment after the request, on a thread of
// its own, to each subscriber in turn, counting each change as under way until it is reported.
// The one client of the process starts signed in. Its other side, what the far end and the
// client's own window do, is reached through LyncClient.ReceiveCall, PlaceCall, SignOut and SignIn
// and Conversation.FarEndAnswers and FarEndHangsUp.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Lync.Model.Conversation;

namespace Microsoft.Lync.Model
{
    public enum ClientState
    {
        SignedOut,
        SignedIn
    }

    public enum ClientCapabilities
    {
        None,
        AudioCalls
    }

    public enum ContactInformationType
    {
        DisplayName
    }

    public class ClientStateChangedEventArgs : EventArgs
    {
        public ClientState NewState { get; internal set; }
    }

    public class Contact
    {
        private readonly string m_displayName;

        internal Contact(string displayName)
        {
            m_displayName = displayName;
        }

        public object GetContactInformation(ContactInformationType type)
        {
            return m_displayName;
        }
    }

    public class LyncClient
    {
        private static readonly LyncClient s_client = new LyncClient();

        private LyncClient()
        {
            State = ClientState.SignedIn;
            Capabilities = ClientCapabilities.AudioCalls;
            ConversationManager = new ConversationManager();
        }

        public event EventHandler<ClientStateChangedEventArgs> StateChanged;

        public static LyncClient GetClient()
        {
            return s_client;
        }

        public ClientState State { get; private set; }

        public ClientCapabilities Capabilities { get; private set; }

        /// <summary>
        /// The clients this one acts for: none.
        /// </summary>
        public IList<LyncClient> DelegatorClients
        {
            get { return new List<LyncClient>(); }
        }

        public ConversationManager ConversationManager { get; private set; }

        public void EndShutdown(IAsyncResult asyncResult)
        {
            ((Task)asyncResult).Wait();
        }

        /// <summary>
        /// A call comes in from the far end; it rings.
        /// </summary>
        public Conversation.Conversation ReceiveCall(string displayName)
        {
            return ConversationManager.Add(displayName, ModalityState.Notified);
        }

        /// <summary>
        /// A call placed in the client's own window; it is connecting until the far end answers.
        /// </summary>
        public Conversation.Conversation PlaceCall(string displayName)
        {
            return ConversationManager.Add(displayName, ModalityState.Connecting);
        }

        /// <summary>
        /// The user signs out in the client's own window.
        /// </summary>
        public void SignOut()
        {
            ChangeState(ClientState.SignedOut);
        }

        /// <summary>
        /// The user signs in again.
        /// </summary>
        public void SignIn()
        {
            ChangeState(ClientState.SignedIn);
        }

        private void ChangeState(ClientState state)
        {
            ClientThread.Later(() =>
            {
                State = state;
                ClientThread.Raise(StateChanged, this, new ClientStateChangedEventArgs { NewState = state });
            }, null, null);
        }
    }
}

namespace Microsoft.Lync.Model.Conversation
{
    public enum ModalityTypes
    {
        AudioVideo,
        InstantMessage
    }

    public enum ModalityState
    {
        Invalid,
        Disconnected,
        Connecting,
        Notified,
        Joining,
        ConnectingToCaller,
        Connected,
        Suspended,
        OnHold,
        Forwarding,
        Transferring
    }

    public enum ModalityDisconnectReason
    {
        Rejected
    }

    public enum ConversationState
    {
        Active,
        Inactive,
        Terminated
    }

    public enum ConversationAction
    {
        Hold
    }

    public enum ConversationProperty
    {
        CurrentMediaState
    }

    public class ConversationManagerEventArgs : EventArgs
    {
        public Conversation Conversation { get; internal set; }
    }

    public class ConversationStateChangedEventArgs : EventArgs
    {
    }

    public class ConversationActionAvailabilityEventArgs : EventArgs
    {
        public ConversationAction Action { get; internal set; }

        public bool IsAvailable { get; internal set; }
    }

    public class ModalityStateChangedEventArgs : EventArgs
    {
        public ModalityState NewState { get; internal set; }
    }

    public class Participant
    {
        public Contact Contact { get; internal set; }
    }

    public class ConversationManager
    {
        private readonly List<Conversation> m_conversations = new List<Conversation>();

        public event EventHandler<ConversationManagerEventArgs> ConversationAdded;
        public event EventHandler<ConversationManagerEventArgs> ConversationRemoved;

        public IEnumerable<Conversation> Conversations
        {
            get
            {
                lock (m_conversations)
                {
                    return m_conversations.ToList();
                }
            }
        }

        internal Conversation Add(string displayName, ModalityState state)
        {
            Conversation conversation = new Conversation(this, displayName);
            ClientThread.Later(() =>
            {
                lock (m_conversations)
                {
                    m_conversations.Add(conversation);
                }
                ClientThread.Raise(ConversationAdded, this, new ConversationManagerEventArgs { Conversation = conversation });
                conversation.Modalities[ModalityTypes.AudioVideo].ChangeState(state);
            }, null, null);
            return conversation;
        }

        internal void Remove(Conversation conversation)
        {
            lock (m_conversations)
            {
                m_conversations.Remove(conversation);
            }
            ClientThread.Raise(ConversationRemoved, this, new ConversationManagerEventArgs { Conversation = conversation });
        }
    }

    public class Conversation
    {
        private readonly ConversationManager m_manager;

        internal Conversation(ConversationManager manager, string displayName)
        {
            m_manager = manager;
            State = ConversationState.Active;
            Participants = new List<Participant>
            {
                new Participant { Contact = new Contact("Me") },
                new Participant { Contact = new Contact(displayName) }
            };
            Modalities = new Dictionary<ModalityTypes, Modality>
            {
                { ModalityTypes.AudioVideo, new Modality(this) },
                { ModalityTypes.InstantMessage, new Modality(this) }
            };
            Properties = new Dictionary<ConversationProperty, object> { { ConversationProperty.CurrentMediaState, null } };
        }

        public event EventHandler<ConversationActionAvailabilityEventArgs> ActionAvailabilityChanged;
        public event EventHandler<ConversationStateChangedEventArgs> StateChanged;

        public IList<Participant> Participants { get; private set; }

        public IDictionary<ModalityTypes, Modality> Modalities { get; private set; }

        public IDictionary<ConversationProperty, object> Properties { get; private set; }

        public ConversationState State { get; private set; }

        /// <summary>
        /// The far end answers a call placed from here.
        /// </summary>
        public void FarEndAnswers()
        {
            ClientThread.Later(() => Modalities[ModalityTypes.AudioVideo].ChangeState(ModalityState.Connected), null, null);
        }

        /// <summary>
        /// The far end hangs up, or gives up calling.
        /// </summary>
        public void FarEndHangsUp()
        {
            ClientThread.Later(() => Modalities[ModalityTypes.AudioVideo].ChangeState(ModalityState.Disconnected), null, null);
        }

        /// <summary>
        /// Hold is offered while the call is connected. A call whose audio ends is over.
        /// </summary>
        internal void AudioChanged(ModalityState state)
        {
            ClientThread.Raise(ActionAvailabilityChanged, this, new ConversationActionAvailabilityEventArgs { Action = ConversationAction.Hold, IsAvailable = state == ModalityState.Connected });
            if (state == ModalityState.Disconnected)
            {
                State = ConversationState.Terminated;
                ClientThread.Raise(StateChanged, this, new ConversationStateChangedEventArgs());
                m_manager.Remove(this);
            }
        }
    }

    public class Modality
    {
        private readonly Conversation m_conversation;

        internal Modality(Conversation conversation)
        {
            m_conversation = conversation;
            State = ModalityState.Disconnected;
        }

        public event EventHandler<ModalityStateChangedEventArgs> ModalityStateChanged;

        public ModalityState State { get; private set; }

        public void Accept()
        {
            ClientThread.Later(() => ChangeState(ModalityState.Connected), null, null);
        }

        public void Reject(ModalityDisconnectReason reason)
        {
            ClientThread.Later(() => ChangeState(ModalityState.Disconnected), null, null);
        }

        public IAsyncResult BeginHold(AsyncCallback callback, object state)
        {
            return ClientThread.Later(() => ChangeState(ModalityState.OnHold), callback, state);
        }

        public IAsyncResult BeginRetrieve(AsyncCallback callback, object state)
        {
            return ClientThread.Later(() => ChangeState(ModalityState.Connected), callback, state);
        }

        public IAsyncResult BeginDisconnect(ModalityDisconnectReason reason, AsyncCallback callback, object state)
        {
            return ClientThread.Later(() => ChangeState(ModalityState.Disconnected), callback, state);
        }

        public void EndHold(IAsyncResult asyncResult)
        {
            ((Task)asyncResult).Wait();
        }

        public void EndRetrieve(IAsyncResult asyncResult)
        {
            ((Task)asyncResult).Wait();
        }

        public void EndDisconnect(IAsyncResult asyncResult)
        {
            ((Task)asyncResult).Wait();
        }

        internal void ChangeState(ModalityState state)
        {
            // No change, no event: a call that has ended can't be hung up again.
            if (State == state)
            {
                return;
            }
            State = state;
            ClientThread.Raise(ModalityStateChanged, this, new ModalityStateChangedEventArgs { NewState = state });
            if (this == m_conversation.Modalities[ModalityTypes.AudioVideo])
            {
                m_conversation.AudioChanged(state);
            }
        }

    }

    internal static class ClientThread
    {
        private static int s_underway;

        /// <summary>
        /// The client carries a change out a moment after it is asked for, on a thread of its own;
        /// it is under way until its events have been raised.
        /// </summary>
        public static IAsyncResult Later(Action change, AsyncCallback callback, object asyncState)
        {
            Interlocked.Increment(ref s_underway);
            Task task = Task.Factory.StartNew(s =>
            {
                try
                {
                    Thread.Sleep(100);
                    change();
                }
                finally
                {
                    Interlocked.Decrement(ref s_underway);
                }
            }, asyncState);
            if (callback != null)
            {
                task.ContinueWith(t => callback(t));
            }
            return task;
        }

        /// <summary>
        /// Each subscriber hears of the change, whatever another one does with it.
        /// </summary>
        public static void Raise<T>(EventHandler<T> handler, object sender, T args) where T : EventArgs
        {
            if (handler == null)
            {
                return;
            }
            foreach (EventHandler<T> subscriber in handler.GetInvocationList())
            {
                try
                {
                    subscriber(sender, args);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}

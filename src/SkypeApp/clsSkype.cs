/*
 * Wraps SKYPE4COMLib to create a client object, open a chat with one user, send messages to it and
 * list friends. StartSkype must succeed before the other methods, and CreateChat before
 * sendMessage, since they use SkypeApp and SkypeChat; each method catches every exception and
 * reports failure only through its return value.
 */
namespace SinhalaNotePad.SkypeApp
{
    public class clsSkype
    {
        public SKYPE4COMLib.Skype SkypeApp;
        public SKYPE4COMLib.Chat SkypeChat;

        public bool StartSkype()
        {
            try
            {
                this.SkypeApp = new SKYPE4COMLib.SkypeClass();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool CreateChat(string UserID)
        {
            try
            {
                SkypeChat = new SKYPE4COMLib.ChatClass();
                SkypeChat = this.SkypeApp.CreateChatWith(UserID);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool sendMessage(string message)
        {
            try
            {
                SkypeChat.SendMessage(message);
				return true;
            }
            catch
            {
                return false;
            }
        }

        public string[] getSkypeUsers()
        {
			string[] names = new string[1];
			try
            {
                SKYPE4COMLib.IUser user;
                SKYPE4COMLib.UserCollection friends = this.SkypeApp.Friends;
                names = new string[friends.Count];
                // The friends collection is indexed from 1, hence the write to names[i-1].
                for (int i = 1; i <= friends.Count; i++)
                {
                    user = friends[i];
                    names[i-1] = user.FullName.ToString() + "-(" + user.Handle.ToString() + ")";
                }
				return names;
            }
            catch
            {
				// On failure this returns either the initial one-element array or a partly filled
				// one, depending on where the exception was thrown.
				return names; 
			}
         }
    }

}

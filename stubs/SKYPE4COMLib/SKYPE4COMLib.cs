// STAND-IN: not Skype's COM library. Skype's client can't be had here, so this small library holds
// only the types and members that the program calls. Friends are read from SkypeFriends.txt beside
// this library, one "Full Name,handle" a line; a sent message is appended to SkypeChats.txt beside
// it as "handle<TAB>text".
namespace SKYPE4COMLib
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    public interface IUser
    {
        string FullName { get; }
        string Handle { get; }
    }

    public class Skype
    {
        internal static string FilePath(string name)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(Skype).Assembly.Location), name);
        }

        public UserCollection Friends
        {
            get
            {
                List<User> friends = new List<User>();
                foreach (string line in File.ReadAllLines(FilePath("SkypeFriends.txt")))
                {
                    string[] parts = line.Split(',');
                    if (parts.Length == 2)
                    {
                        friends.Add(new User(parts[0].Trim(), parts[1].Trim()));
                    }
                }
                return new UserCollection(friends);
            }
        }

        public Chat CreateChatWith(string Username)
        {
            UserCollection friends = Friends;
            for (int i = 1; i <= friends.Count; i++)
            {
                if (friends[i].Handle == Username)
                {
                    return new Chat(Username);
                }
            }
            throw new ArgumentException("Not a friend: " + Username);
        }
    }

    public class SkypeClass : Skype
    {
    }

    public class Chat
    {
        private readonly string strHandle;

        public Chat()
        {
        }

        internal Chat(string handle)
        {
            strHandle = handle;
        }

        public ChatMessage SendMessage(string MessageText)
        {
            if (strHandle == null)
            {
                throw new InvalidOperationException("The chat has no user.");
            }
            File.AppendAllText(Skype.FilePath("SkypeChats.txt"), strHandle + "\t" + MessageText + Environment.NewLine);
            return new ChatMessage();
        }
    }

    public class ChatClass : Chat
    {
    }

    public class ChatMessage
    {
    }

    public class User : IUser
    {
        internal User(string fullName, string handle)
        {
            FullName = fullName;
            Handle = handle;
        }

        public string FullName { get; private set; }
        public string Handle { get; private set; }
    }

    public class UserCollection
    {
        private readonly List<User> users;

        internal UserCollection(List<User> users)
        {
            this.users = users;
        }

        public int Count
        {
            get { return users.Count; }
        }

        // 1-based, like the COM collection.
        public User this[int Index]
        {
            get { return users[Index - 1]; }
        }
    }
}

/*
 * Holds what a new user entered at sign-up: name, password, verification text, gender and birth
 * year. These are plain get/set properties behind IOnSaveNewUserArgs, with no checking or
 * conversion, so a caller gets back exactly the values it set.
 */
using System;
using WelmeTix.Interfaces;
using TalsaTo;

namespace WelmeTix.EventArguments
{
    class OnSaveNewUserArgs : IOnSaveNewUserArgs
    {
        private String password;
        public String UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public String Password
        {
            get { return password; }
            set { password = value; }
        }

        public String VerificationText
        {
            get { return verificationText; }
            set { verificationText = value; }
        }

        public int Gender
        {
            get { return gender; }
            set { gender = value; }
        }

        public int BirthYear
        {
            get { return birthYear; }
            set { birthYear = value; }
        }

        private String userName;
        private String verificationText;
        private int gender;
        private int birthYear;
    }
}

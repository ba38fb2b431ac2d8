/*
 * Data shapes used in sign-in. Authenticate is the user record serialized into the token's
 * UserData claim. Authentication is returned to callers and holds both the local token and the
 * remote service's token. AuthenticationFirm is a plain record with no logic.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ManagementCore.BasicAuthenticationProvider
{
    public class Authenticate
    {
        public int Id { get; set; }
        public required string KullaniciMail { get; set; }
        public required string KullaniciUnvan { get; set; }
        /// <summary>
        /// Holds the AuthenticateType enum as its number, for example 0 for User.
        /// </summary>
        public int AuthenticateType { get; set; }
        public DateTime AuthenticateDate { get; set; }
        /// <summary>
        /// The remote service's user object, kept as loosely typed values.
        /// </summary>
        public Dictionary<string, dynamic?> kullanici { get; set; }
    }

    public class Authentication
    {
        public string JwtToken { get; set; }
        public string ManageServiceToken { get; set; }
        public Authenticate JwtAuthenticate { get; set; }
    }

    public class AuthenticationFirm
    {
        public string Guid { get; set; }
        public int GlobalId { get; set; }
        public int ReferanceId { get; set; }
        public string Description { get; set; }
        public string Logo { get; set; }
        public string ReferanceGuid { get; set; }
        public string UserMail { get; set; }
        public string UserName { get; set; }
        public bool Admin { get; set; }
        public bool Master { get; set; }
    }
}

/*
 * Holds the signed-in user's identity and progress, implementing IUser. Identity comes from JSON
 * keys such as "sub", "given_name" and "family_name", while untagged properties bind by their own
 * names. StatusFromAcceptedUser merges in a server AcceptedUser, and Clone makes a shallow copy.
 */
using System;
using GalbeNor.Enumerations;
using GalbeNor.Interfaces;
using Newtonsoft.Json;

namespace GalbeNor.Model.User
{
    public class User : IUser
    {
        [JsonProperty(PropertyName = "sub")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "given_name")]
        public string FirstName { get; set; }

        [JsonProperty(PropertyName = "family_name")]
        public string LastName { get; set; }

        public string Country { get; set; }

        public DateTime BirthDate { get; set; }

        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        [JsonProperty(PropertyName = "password")]
        public string Password { get; set; }

        public AcceptedUserStatus Status { get; set; }
        
        public SkillLevel SkillLevel { get; set; }

        public SeedExchangeStatus SeedExchangeStatus { get; set; }

        public Enumerations.Procedure Procedure { get; set; }

        public SowingDataStatus DataStatus { get; set; }

        public RoundRegistrationAvailability RoundRegistrationAvailability { get; set; }

        public string Pid { get; set; }

        public bool MultiRound { get; set; }

        public int Round { get; set; }
        
        /// <summary>
        /// Like AcceptedUser, this relies on the numeric order of the enum values.
        /// </summary>
        public bool IsAtLeastOnStatus(AcceptedUserStatus status)
        {
            return Status >= status;
        }

        public void StatusFromAcceptedUser(AcceptedUser acceptedUser)
        {
            // Status is always overwritten, even when the other fields below are skipped.
            Status = acceptedUser.Status;

            // A null MultiRound or Round keeps the current value; e.g. Round 2 stays 2 when
            // acceptedUser.Round is null.
            if (acceptedUser.MultiRound != null)
            {
                MultiRound = acceptedUser.MultiRound.Value;
            }

            if (acceptedUser.Round != null)
            {
                Round = acceptedUser.Round.Value;
            }

            // A null, empty or whitespace Pid leaves the stored Pid unchanged.
            if (!string.IsNullOrWhiteSpace(acceptedUser.Pid))
            {
                Pid = acceptedUser.Pid;
            }
        }

        public User Clone()
        {
            // MemberwiseClone is shallow, so the clone shares the same DataStatus instance with
            // the original.
            return MemberwiseClone() as User;
        }
    }
}

/*
 * Declares the asynchronous client contract for every server call the app makes, grouped by
 * feature: account, news, photos, registration, CSE/SMTA, sowing, seed exchange, trait rankings,
 * round history and update checks. Most calls return a ServerResponse, and calls that fetch data
 * use the generic ServerResponse<T> to carry the payload. The one exception is
 * IsQuestionnaireAvailableAsync. CurrentRound is the only state the contract holds, and callers
 * can both read and set it.
 */
using GalbeNor.Enumerations;
using GalbeNor.Manager.Server;
using GalbeNor.Model;
using GalbeNor.Model.News;
using GalbeNor.Model.Photo;
using GalbeNor.Model.User;
using GalbeNor.Utilities.Wrappers;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace GalbeNor.Interfaces
{
    public interface IServerDataManager
    {
        /// <summary>
        /// A settable property, so any holder of the manager can replace the round that
        /// implementations read.
        /// </summary>
        public Round CurrentRound { get; set; }
        //User login information
        Task<ServerResponse> RequestAccessTokenAsync();
        Task<ServerResponse> RegistrationAsync(User user);
        /// <summary>
        /// The User comes back inside the response wrapper rather than as a bare value, so callers
        /// check the response before using it.
        /// </summary>
        Task<ServerResponse<User>> GetUserInfoAsync();
        Task<ServerResponse> ResetPasswordAsync(string email);

        //News
        Task<ServerResponse<List<News>>> GetNewsAsync();


        /// <summary>
        /// Returns a plain bool, not a ServerResponse, so a caller cannot tell "not available"
        /// apart from a failed request.
        /// </summary>
        Task<bool> IsQuestionnaireAvailableAsync();


        //Photos
        Task<ServerResponse<List<Photo>>> GetPhotosAsync();
        Task<ServerResponse<string>> GetUploadSignedUrlAsync();
        /// <summary>
        /// The signedUrl parameter is a string, which is the payload type GetUploadSignedUrlAsync
        /// returns, and the raw photo bytes go with it.
        /// </summary>
        Task<ServerResponse> PutS3Async(string signedUrl, byte[] photo);
        Task<ServerResponse> AddPhotoAsync(Photo photo);
        Task<ServerResponse> UpdatePhotoAsync(Photo photo);
        Task<ServerResponse> DeletePhotoAsync(string idPhoto);
        
        
        //Registration
        Task<ServerResponse> CheckUserRegistrationAsync();
        Task<ServerResponse> RegisterForExperimentAsync(ExperimentUser experimentUser);

        //CSE / SMTA
        Task<ServerResponse<AcceptedUser>> CheckUserCSEStatusAsync(bool current = false);
        Task<ServerResponse<AcceptedUser>> CheckUserOldCSEStatusAsync();
        Task<ServerResponse<AcceptedUser>> GetUserCSEInfoAsync();
        Task<ServerResponse<string>> GetSMTASummaryAsync();
        Task<ServerResponse> ConfirmUserCSEInfoAsync(AcceptedUser acceptedUser);
        Task<ServerResponse> ConfirmSMTAAsync(string materialSymbol);

        //Contact Us
        Task<ServerResponse> ContactUsAsync(Message message);

        //Sowing Experiment
        Task<ServerResponse<Codes>> GetStatusAsync(int round);
        Task<ServerResponse<Codes>> GetOldStatusAsync();
        Task<ServerResponse> SetStatusAsync(ValidationPackageWrapper validationPackage, int round);
        Task<ServerResponse<SowingLayout>> GetLayoutAsync();
        Task<ServerResponse> SetLayoutAsync(SowingLayout layout);
        Task<ServerResponse> SetAssignmentsAsync(SowingLayout layout);
        Task<ServerResponse<SowingData>> GetDataAsync();
        Task<ServerResponse> SetDataAsync(SowingData data);

        //Sowing Status
        Task<ServerResponse<SowingDataStatus>> GetSowingStatusAsync(bool current = false);

        //Registration Round2
        Task<ServerResponse<StatusRegistrationRound2>> CheckUserRegistrationRound2Async();
        Task<ServerResponse<ExperimentUser>> GetRegistrationAsync();
        /// <summary>
        /// old and recover both default to false, so a plain call with only experimentUser passes
        /// neither flag.
        /// </summary>
        Task<ServerResponse> AddRegistrationAsync(ExperimentUser experimentUser, bool old = false, bool recover = false);
        Task<ServerResponse> UpdateRegistrationAsync(ExperimentUser experimentUser);
        Task<ServerResponse> RevokeRegistrationAsync();
        
        //Seed Exchange
        Task<ServerResponse<SkillLevelJsonClass>> GetSkillLevelAsync();
        Task<ServerResponse> SetSkillLevelAsync(SkillLevel skillLevel);
        Task<ServerResponse<SeedExchangeStatusJsonClass>> GetSeedExchangeStatusAsync();
        Task<ServerResponse<List<Sender>>> GetSendersAsync();
        Task<ServerResponse<SeedExchangeMaterial>> GetMaterialsAsync(string id);
        Task<ServerResponse> SelectUserForExchangeAsync(string id);
        Task<ServerResponse> SetEnabledBeansAsync(List<BeanSample> enabledBeans);
        Task<ServerResponse<List<BeanSample>>> GetAllAvailableBeansAsync();
        /// <summary>
        /// Unlike the surrounding members these lack the Async suffix, but they still return Tasks
        /// and must be awaited.
        /// </summary>
        Task<ServerResponse<SenderStatus>> GetSenderStatus();
        Task<ServerResponse> UpdateSenderStatus(SenderStatus status);
        Task<ServerResponse> StartExperimentWithOldMaterials();
        Task<ServerResponse<RoundRegistrationAvailability>> GetRoundRegistrationAvailability();
        Task<ServerResponse<PendingExchangeRequest>> GetPendingRequest();
        Task<ServerResponse> AcceptExchange();
        Task<ServerResponse> RefuseExchange();
        Task<ServerResponse<List<SeedRequest>>> GetSenderAcceptedRequests();
        Task<ServerResponse<PendingExchangeRequest>> GetExchangeDetail(string id);
        Task<ServerResponse<PendingExchangeRequest>> GetPendingExchangeRecipient();
        
        //Physical Traits Rankings
        Task<ServerResponse<List<int>>> GetTraitRankings();
        /// <summary>
        /// Rankings travel as a bare list of ints in both directions, so the meaning of each
        /// position rests with the caller and the server.
        /// </summary>
        Task<ServerResponse> SetTraitRankings(List<int> traitRankings);

        
        //History
        Task<ServerResponse<List<Round>>> GetAllRounds();
        
        
        //Check app update
         Task<ServerResponse<UpdateCheck>> CheckUpdateAsync();
    }
}

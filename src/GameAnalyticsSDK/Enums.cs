namespace GameAnalyticsSDK
{
    /// <summary>
    /// Implementers must provide all four outcomes; each is a separate callback with no arguments.
    /// </summary>
    public interface IGameAnalyticsATTListener
    {
        void GameAnalyticsATTListenerNotDetermined();
        void GameAnalyticsATTListenerRestricted();
        void GameAnalyticsATTListenerDenied();
        void GameAnalyticsATTListenerAuthorized();
    }

    /// <summary>
    /// Progression statuses used when calling AddProgressionEvent
    /// </summary>
    public enum GAProgressionStatus
    { 
        /// <summary>
        /// Status undefined, used internally for error handling
        /// </summary>
        Undefined,

        /// <summary>
        /// User started progression
        /// </summary>
        Start,

        /// <summary>
        /// User completed progression
        /// </summary>
        Complete,

        /// <summary>
        /// User failed progression (quit, died, etc)
        /// </summary>
        Fail
    };
    
    /// <summary>
    /// Resource flow types used when calling AddResourceEvent
    /// </summary>
    public enum GAResourceFlowType
    {

        /// <summary>
        /// Flow type undefined, used internally for error handling
        /// </summary>
        Undefined,

        /// <summary>
        /// User received resource
        /// </summary>
        Source,

        /// <summary>
        /// User traded/spent resource
        /// </summary>
        Sink
    };

    /// <summary>
    /// Error severity types used when calling AddErrorEvent
    /// </summary>
    public enum GAErrorSeverity
    {

        /// <summary>
        /// Severity undefined, used internally for error handling
        /// </summary>
        Undefined,

        /// <summary>
        /// Useful for traceing program flow during development.  User cannot disable debug messages.
        /// </summary>
        Debug,

        /// <summary>
        /// Useful for information that could help in solving a bug
        /// </summary>
        Info,

        /// <summary>
        /// Warnings of possible issues that could lead to errors
        /// </summary>
        Warning,

        /// <summary>
        /// Normal error severity
        /// </summary>
        Error,

        /// <summary>
        /// Critical error severity
        /// </summary>
        Critical
    };

    /// <summary>
    /// As in the documented enums above, Undefined is 0, so an unassigned GAAdAction is Undefined
    /// rather than a real action.
    /// </summary>
    public enum GAAdAction { 
        Undefined,
        Clicked,
        Show,
        FailedShow,
        RewardReceived,
        Request,
        Loaded
    };

    /// <summary>
    /// Undefined is 0 here too; Video and RewardedVideo are separate members with values 1 and 2.
    /// </summary>
    public enum GAAdType { 
        Undefined,
        Video,
        RewardedVideo,
        Playable,
        Interstitial,
        OfferWall,
        Banner
    };

    /// <summary>
    /// Undefined (0) and Unknown (1) are separate members; a default GAAdError is Undefined, not
    /// Unknown.
    /// </summary>
    public enum GAAdError { 
        Undefined,
        Unknown,
        Offline,
        NoFill,
        InternalError,
        InvalidRequest,
        UnableToPrecache
    };
}

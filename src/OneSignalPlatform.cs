/*
 * Declares the calls a native push-notification backend implements: log levels, registration,
 * tags, subscription, posting, email sync and location prompt. Every member returns void, so
 * GetTags and IdsAvailable return nothing to their caller.
 */
using System.Collections.Generic;

// Used to interface with native OneSignal SDKs.
public interface OneSignalPlatform {
    void SetLogLevel(OneSignal.LOG_LEVEL logLevel, OneSignal.LOG_LEVEL visualLevel);
    
    void RegisterForPushNotifications();
    
    void SendTag(string tagName, string tagValue);
    
    void SendTags(IDictionary<string, string> tags);
    
    void GetTags();
    
    void DeleteTag(string key);
    
    void DeleteTags(IList<string> keys);
    
    void IdsAvailable();
    
    void SetSubscription(bool enable);
    
    void PostNotification(Dictionary<string, object> data);

    void SyncHashedEmail(string email);

    void PromptLocation();
}

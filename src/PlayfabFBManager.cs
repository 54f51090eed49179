/*
 * Connects Facebook sign-in to a PlayFab account and loads the player's Facebook profile picture
 * into shared static sprites. On Awake the component stores itself in the static `mee` and starts
 * the Facebook SDK. It fetches the picture when init completes, but only if a session exists and
 * the PlayerPrefs flag "realLoginFB" is present. FBLogin sets that flag, links the token to
 * PlayFab, and requests the picture URL from the Graph API. A coroutine downloads the picture and
 * then raises the static image-loaded event. _UpdateUserData separately saves a key/data pair
 * through a PlayFab cloud script.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using PlayFab.ClientModels;
using PlayFab;
using System.IO;
using System.Linq;
using Facebook.Unity;






public class PlayfabFBManager : MonoBehaviour
{

    /// <summary>
    /// Static, so every scene reads the same profile values; MyPlayFabId is set only after a
    /// successful LoginWithFacebook.
    /// </summary>
    public static string myFinalprofileName = String.Empty;
    public static string MyPlayFabId = String.Empty;
    public static string MyName = String.Empty;



    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static PlayfabFBManager mee;
    public Sprite dummyPicFB;

    bool oneTimeOnlyTry = false;


    /// <summary>
    /// Shared picture slot; after a successful download it holds the same sprite as myFBSprite.
    /// </summary>
    public static Sprite myFinalPicFBorLocal = null;
    public static Sprite myFBSprite = null;




    string meQueryString = "/me?fields=id,first_name,friends.limit(40).fields(first_name,id,picture.width(128).height(128)),invitable_friends.limit(40).fields(first_name,id,picture.width(128).height(128),devices)";
    /// <summary>
    /// Graph path asking only for the caller's 128x128 picture; MeApiForPic reads the URL from the
    /// reply.
    /// </summary>
    string meOnlyPic = "me?fields=picture.width(128).height(128)";

    /// <summary>
    /// Subscribers are called once each time a picture download succeeds.
    /// </summary>
    public delegate void OnFBImageLoaded();
    public static OnFBImageLoaded myFBImageLoadedevent;




    void Awake()
    {
        mee = this;
        StartMe();

    }


    public void StartMe()
    {
        Debug.Log("--------------- StartMe");
        // FB.Init runs only once per session; later calls leave the SDK as it is.
        if (!FB.IsInitialized)
        {
            // Initialize the Facebook SDK
            FB.Init(OnInitComplete, OnHideUnity);


        }

    }


    private void OnInitComplete()
    {
        Debug.Log("--------------- OnInitComplete");
        Debug.Log("Token " + AccessToken.CurrentAccessToken);
        // A lasting Facebook token alone is not enough: the "realLoginFB" flag written at login is
        // also required, so after FBLogout no picture loads at startup.
        if (FB.IsLoggedIn && PlayerPrefs.HasKey("realLoginFB"))
        {
            FB.API(meOnlyPic, HttpMethod.GET, MeApiForPic);
        }

    }



    private void OnHideUnity(bool isGameShown)
    {

    }








    public void FBLogin()
    {
        Debug.Log("--------------------fblogin click");
        // Read permissions for profile, email and friends; the result arrives in
        // HandleFBLoginResult.
        var perms = new List<string>() { "public_profile", "email", "user_friends" };
        FB.LogInWithReadPermissions(perms, HandleFBLoginResult);
    }


    public void FBLogout()
    {
        FB.LogOut();
        // Removing the flag keeps OnInitComplete from fetching the picture on the next launch.
        PlayerPrefs.DeleteKey("realLoginFB");
    }



    protected void HandleFBLoginResult(IResult result)
    {
        Debug.Log("------------------------ HandleFBLoginResult=" + result);
        // Cancelled or failed logins leave FB.IsLoggedIn false, so nothing is saved, linked or
        // fetched.
        if (FB.IsLoggedIn)
        {
            PlayerPrefs.SetString("realLoginFB", "true");
            // Linking and the picture request run in parallel, so their callbacks may arrive in
            // either order.
            LinkWithFaceBook(AccessToken.CurrentAccessToken.TokenString);
            FB.API(meOnlyPic, HttpMethod.GET, MeApiForPic);
        }

    }







    IEnumerator loadMyPic(string url)
    {

        Debug.Log("url=" + url);
        // Yielding on the WWW suspends the coroutine until the download finishes or fails.
        WWW www = new WWW(url);
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            Debug.Log("myPic Loaded..");

            // Uses the whole texture, with the pivot at its bottom-left corner (0,0).
            myFBSprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
            myFinalPicFBorLocal = myFBSprite;



            // A null delegate means no listener has subscribed, and invoking it would throw.
            if (myFBImageLoadedevent != null)
            {
                myFBImageLoadedevent();
            }

        }
        else
        {
            Debug.Log("myPic Error..");
        }
    }







    private void MeApiCallBack(IGraphResult result)
    {
    }




    private void MeApiForPic(IGraphResult result)
    {
        // Expects the shape {"picture":{"data":{"url":...}}}. A failed request, or a missing key
        // (which throws here), loads no picture.
        if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("myPic Error.." + result.Error);
            return;
        }
        var dict = Facebook.MiniJSON.Json.Deserialize(result.RawResult) as Dictionary<string, object>;
        var data = (Dictionary<string, object>)dict["picture"];
        var dataNested = (Dictionary<string, object>)data["data"];
        string url = (string)dataNested["url"];

        Debug.Log("url=" + url);




        StartCoroutine(loadMyPic(url));
    }












    public void LinkWithFaceBook(string MyFBAccessToken)
    {
        Debug.Log("calling=LinkWithFaceBook");

        LinkFacebookAccountRequest request = new LinkFacebookAccountRequest();
        request.AccessToken = MyFBAccessToken;


        // Linking attaches the token to the PlayFab account already signed in; on failure the code
        // falls back to signing in with Facebook.
        PlayFabClientAPI.LinkFacebookAccount(request, (LinkFacebookAccountResult result) =>
        {
            Debug.Log("linked...");

        }, (PlayFabError error) =>
        {
            Debug.Log("Error LinkFacebookAccount try LoginwithFB:");
            Debug.Log(error.ErrorMessage);

            LoginWithFaceBook(MyFBAccessToken);

        });
    }




    void LoginWithFaceBook(string MyFBAccessToken)
    {
        Debug.Log("calling=LoginWithFaceBook");

        LoginWithFacebookRequest loginReq = new LoginWithFacebookRequest();
        loginReq.TitleId = GirlGameConfigs.mee.PlayFabTitleId;
        loginReq.AccessToken = MyFBAccessToken;
        // CreateAccount makes PlayFab open a new account when none matches this Facebook token.
        loginReq.CreateAccount = true;

        PlayFabClientAPI.LoginWithFacebook(loginReq, (LoginResult result) =>
        {
            MyPlayFabId = result.PlayFabId;
            // A new account triggers LinkWithFaceBook again with the same token.
            if (result.NewlyCreated)
            {
                LinkWithFaceBook(MyFBAccessToken);

                Debug.Log("(new account from facebook)");
            }
            else
            {
                Debug.Log("Already Account so linked.?");
            }

        }, (PlayFabError error) =>
        {
            Debug.Log("Error LoginWithFaceBook:");
            Debug.Log(error.ErrorMessage);

            // Only this failure path shows the player a toast; a failed link alone is just logged.
            GirlGameConfigs.jarToast("Playfab Link Error....!");
            Debug.Log("loginwith facebook erro hidenow called");

        });
    }




    public void _UpdateUserData(string _key, string _data)
    {
        // Calls the cloud function "saveUserMyData" and passes the key and data as one object; no
        // PlayStream event is generated.
        PlayFab.ClientModels.ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest()
        {
            FunctionName = "saveUserMyData",
            FunctionParameter = new { key = _key, data = _data },
            GeneratePlayStreamEvent = false

        };

        PlayFabClientAPI.ExecuteCloudScript(request,
            (ExecuteCloudScriptResult result) => {

                // Expects the cloud function to return an object that holds "key" and "data"; a
                // function that throws or returns nothing leaves no result, and saving failed.
                PlayFab.Json.JsonObject jsonResult = (PlayFab.Json.JsonObject)result.FunctionResult;
                if (jsonResult == null)
                {
                    GirlGameConfigs.jarToast("Error Saving " + _key);
                    return;
                }
                object messageValue;
                object messageValue2;
                jsonResult.TryGetValue("key", out messageValue);
                jsonResult.TryGetValue("data", out messageValue2);

                // Logs the key and data that the cloud function returned.
                Debug.Log("Cloud saved key=" + messageValue.ToString() + " data=" + messageValue2.ToString());

            },
            (PlayFabError error) => {

                // Request-level failures, such as network or auth errors, show the same toast as
                // an empty result.
                GirlGameConfigs.jarToast("Error Saving " + _key);
            });

    }


}

/*
 * Two web view callbacks act only when a page starts loading, reading the URL text between its
 * first and second '=' as a command or app id. The first opens a market details page for any id
 * longer than eight characters. The second also handles yes, no and rateit answers through shared
 * static state on WebViewTest: quitting, or hiding the second web view and clearing its showing
 * flag.
 */
using System;
using UnityEngine;
using Kogarasi.WebView;

class WebViewCallbackTest : IWebViewCallback {

    
    public void onLoadStart (string url) {
        // For example, "page?id=com.foo.bar" yields "com.foo.bar"; ids of eight characters or
        // fewer are ignored.
        string[] urlsplit = url.Split('=');
        if (urlsplit.Length > 1 && urlsplit[1].Length > 8) {
            string murl = "market://details?id="+urlsplit[1];
            Application.OpenURL(murl);
        }
     
        
    }

    public void onLoadFinish (string url) {
    }

    public void onLoadFail (string url) {
    }
}

class WebViewCallbackTest2 : IWebViewCallback {
    public void onLoadStart (string url) {
        string answer="";
        string[] urlsplit = url.Split('=');
        if (urlsplit.Length > 1) {
             answer= urlsplit[1];
        }
        
        
        // Comparisons are exact and case-sensitive; a URL without '=' leaves the answer empty,
        // which matches no branch.
        if(answer=="yes") {
            // The exit URL opens only when longer than one character, and it opens before the quit
            // call.
            if (LoadXML.exitGame.Length>1){
            Application.OpenURL(LoadXML.exitGame);
            }
            WebViewTest.mee.quitGame();
        }
        
        else if(answer=="no") {
            WebViewTest.mee.webview2.SetVisibility(false) ;
            WebViewTest.ismoreGamesShowing=false;
        }
        else if(answer=="rateit") {
            WebViewTest.mee.webview2.SetVisibility(false) ;
            WebViewTest.ismoreGamesShowing=false;
            Application.OpenURL("market://details?id="+gameConfigs.APP_ID);
        }
        else if (answer.Length > 8) {
            string murl = "market://details?id="+answer;
            Application.OpenURL(murl);
        }
     
    }

    public void onLoadFinish (string url) {
    }

    public void onLoadFail (string url) {
    }
}

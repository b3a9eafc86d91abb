// Stand-in for the third-party InternetReachabilityVerifier asset: it checks the URL of its
// settings over HTTP every m_CheckInterval seconds.
using System.Collections;
using UnityEngine;

/// <summary>
/// Instance is null until the verifier is in the scene. status is PendingVerification while a
/// check runs, NetVerified when the URL answered 200, Error otherwise.
/// </summary>
public class InternetReachabilityVerifier : MonoBehaviour
{
    public enum Status
    {
        PendingVerification,
        NetVerified,
        Error,
    }

    public static InternetReachabilityVerifier Instance { get; private set; }

    public string m_CustomURL = "http://127.0.0.1/mydolphinshow/healthcheck";
    public float m_CheckInterval = 30f;

    public Status status { get; private set; } = Status.PendingVerification;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    void Start()
    {
        StartCoroutine(Verify());
    }

    IEnumerator Verify()
    {
        while (true)
        {
            status = Status.PendingVerification;
            WWW l_www = new WWW(m_CustomURL);
            yield return l_www;

            string l_status;
            status = l_www.responseHeaders.TryGetValue("STATUS", out l_status) && l_status.Split(' ')[1] == "200" ? Status.NetVerified : Status.Error;

            yield return new WaitForSeconds(m_CheckInterval);
        }
    }
}

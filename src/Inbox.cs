/*
 * Message payloads for inbox operations sent through the clan request layer. Each request class
 * passes its own ClanRequestType to the base constructor, so the type is fixed when the object is
 * built and callers only fill the public fields. The three fetch requests page with skip and
 * limit, and their responses return a list of Inbox records together with a total. ClaimInbox is a
 * MonoBehaviour whose Unity callbacks do nothing.
 */
using Clan;
using System.Collections.Generic;
using UnityEngine;

public class ClaimInbox : MonoBehaviour
{
	public ClaimInbox()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
public class CountUnreadInboxRequest : ClanBaseRequest
{
    public string userId;

    public CountUnreadInboxRequest() : base(ClanRequestType.COUNT_UNREAD_INBOX)
    {
    }
}
public class CountUnreadInboxResponse : ClanBaseResponse
{
    /// <summary>
    /// Unread count kept apart from unreadGlobal, so a caller can show both or add them together.
    /// </summary>
    public int unreadInbox;

    public int unreadGlobal;

    public CountUnreadInboxResponse()
    {
    }
}
public class DeleteInboxRequest : ClanBaseRequest
{
	public string userId;

	/// <summary>
	/// ibId picks the single entry to act on; Read and Delete share this userId plus ibId shape.
	/// </summary>
	public string ibId;

	public DeleteInboxRequest() : base(ClanRequestType.DELETE_INBOX)
	{
	}
}
public class DeleteInboxResponse : ClanBaseResponse
{
	public DeleteInboxResponse()
	{
	}
}
public class FetchGlobalInboxRequest : ClanBaseRequest
{
	public string userId;

	public int skip;

	public int limit;

	public FetchGlobalInboxRequest() : base(ClanRequestType.FETCH_GLOBAL_INBOX)
	{
	}
}
public class FetchGlobalInboxResponse : ClanBaseResponse
{
	public List<Inbox> records;

	public int total;

	public FetchGlobalInboxResponse()
	{
	}
}
public class FetchReceivedInboxRequest : ClanBaseRequest
{
	public string userId;

	public int skip;

	public int limit;

	public FetchReceivedInboxRequest() : base(ClanRequestType.FETCH_RECEIVED_INBOX)
	{
	}
}
public class FetchReceivedInboxResponse : ClanBaseResponse
{
	public List<Inbox> records;

	public int total;

	public FetchReceivedInboxResponse()
	{
	}
}
public class FetchSentInboxRequest : ClanBaseRequest
{
	public string userId;

	public int skip;

	public int limit;

	public FetchSentInboxRequest() : base(ClanRequestType.FETCH_SENT_INBOX)
	{
	}
}
public class FetchSentInboxResponse : ClanBaseResponse
{
	public List<Inbox> records;

	public int total;

	public FetchSentInboxResponse()
	{
	}
}
public class ReadInboxRequest : ClanBaseRequest
{
	public string userId;

	public string ibId;

	public ReadInboxRequest() : base(ClanRequestType.READ_INBOX)
	{
	}
}
public class ReadInboxResponse : ClanBaseResponse
{
	public ReadInboxResponse()
	{
	}
}
public class SendInboxRequest : ClanBaseRequest
{
	/// <summary>
	/// Send carries a whole Inbox object rather than separate userId or ibId fields.
	/// </summary>
	public Inbox data;

	public SendInboxRequest() : base(ClanRequestType.SEND_INBOX)
	{
	}
}
public class SendInboxResponse : ClanBaseResponse
{
	public SendInboxResponse()
	{
	}
}

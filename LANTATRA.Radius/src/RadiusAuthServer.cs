using System;
using LANTATRA.Utils;
using LANTATRA.Radius.Common;

namespace LANTATRA.Radius
{
	
	/// <summary>
	/// This class extends RadiusServer class and overrides the ProcessRadiusPacketBuffer method
	/// to process the incoming request and reply Access-Accept or Access-Reject packets.
	/// </summary>
	public class RadiusAuthServer : RadiusServer
	{
		public RadiusAuthServer(int port, string dataAccessAssemblyName)
			:base(port, 25, "WellaDorRadiusConnectorService", dataAccessAssemblyName)
		{
		}	

        

		/// <summary>
		/// This member function is overridden from the RadiusServer class. This is where all the 
		/// action goes for this class. The buffer passed in gets processed and a Access-Accept or 
		/// an Access-Reject packet are generated appropriately.
		/// </summary>
		/// <param name="buffer">
		/// The buffer is the raw data that was received by the threads from the network and packed into
		/// a RadiusPacketBuffer.
		/// </param>
		protected override void ProcessRadiusPacketBuffer(RadiusPacketBuffer buffer)
		{
            //Adding a log information for processing a request
            LogManagement.AddToLog("", false, "");
            LogManagement.AddToLog("New Authentication Query at: " + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString(), false, "");
            LogManagement.AddToLog("From IP: " + buffer.RemoteEndPoint.ToString(), false, "");
            string strRemoteAddress = buffer.RemoteEndPoint.ToString();
			
			// Get the secret for the client from remote address.
			byte[] sharedSecret; 
			
			// Declare variables
			byte[] uPassword;
			string puser;
			string strPassword;
			
			// Authentication code must be a request (Access-Request) or else we should
			// send out a Access-Reject and log this occurance.
			if (buffer.CodeType != RadiusCodeType.AccessRequest)
			{
				System.Diagnostics.EventLog.WriteEntry(ServiceName, "A non-authentication packet was detected.", System.Diagnostics.EventLogEntryType.Warning);
                
                //Adding a log information for processing a request
                LogManagement.AddToLog("A non-authentication packet was detected.", false, "SYS");
				ReleasePacketBuffer(buffer);
                
            }
            else 
            {
				sharedSecret = GetSharedSecret(buffer.RemoteEndPoint);

				// Check for presence of the user name attribute.
				if (buffer.Attributes.CountType(RadiusAttributeType.UserName) == 0)
				{
   					// If it's missing, we need to reject the request with
					// a descriptive message.
					buffer.Attributes.Clear();
					buffer.CodeType = RadiusCodeType.AccessReject;
					buffer.Attributes.Add(new RadiusAttribute(
						RadiusAttributeType.ReplyMessage, 
						"Access-Request must specify User-Name in this implementation."));
					buffer.Serialize(ref sharedSecret);
					AsyncBeginSend(buffer);
				}
				else
				{
					// Check for presence of the user password attribute
					if (buffer.Attributes.CountType(RadiusAttributeType.UserPassword) == 0)
					{
						// If it's missing, we need to reject the request with
						// a descriptive message.
						buffer.Attributes.Clear();
						buffer.CodeType = RadiusCodeType.AccessReject;
						buffer.Attributes.Add(new RadiusAttribute(
							RadiusAttributeType.ReplyMessage, 
							"Access-Request must specify User-Password in this implementation."));
						buffer.Serialize(ref sharedSecret);
						AsyncBeginSend(buffer);
					}
					else
					{
						RadiusAttribute userNameAttr = buffer.Attributes.Find(RadiusAttributeType.UserName);
						RadiusAttribute userPasswordAttr = buffer.Attributes.Find(RadiusAttributeType.UserPassword);
                        
                        uPassword = userPasswordAttr.StringValue;
						puser = userNameAttr.TextValue;

                        //Adding a log information for processing a request
                        LogManagement.AddToLog("UserName = " + userNameAttr.TextValue, false, "");

                        strPassword = PAPAuthenticator.papRadiusPasswordDec(ref sharedSecret, buffer.Authenticator, ref uPassword);
                        
                        //Adding a log information for processing a request
                        LogManagement.AddToLog("UserOTP = *****", false, "");

						// Verify the user name and password against the authentication service.
						if (LANTATRAAuthenticator.Authenticate(puser, strPassword, strRemoteAddress) == false)
						{
							buffer.Attributes.Clear();
							buffer.CodeType = RadiusCodeType.AccessReject;
							buffer.Attributes.Add(new RadiusAttribute(
								RadiusAttributeType.ReplyMessage, 
								"Invalid User-Name and/or User-Password."));
							buffer.Serialize(ref sharedSecret);
							AsyncBeginSend(buffer);

							//Adding a log information for Validation.
							LogManagement.AddToLog("Validator faild. ", false, "");
						}
						else
						{
							// Send an Access-Accept message to the remote client.
							buffer.Attributes.Clear();
							buffer.CodeType = RadiusCodeType.AccessAccept;
							buffer.Serialize(ref sharedSecret);
							AsyncBeginSend(buffer);

							//Adding a log information for Validation.
							LogManagement.AddToLog("Successfuly Authenticated.", true, "");
						}


					}
				}
			}
		}

	}
}

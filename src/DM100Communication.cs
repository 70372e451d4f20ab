/*
 * Sends commands to a device on a serial port and turns its replies into typed results. Each
 * public command has DM100CommunicationHelper build a framed packet, writes it, waits a fixed 250
 * ms and reads whatever text has arrived. ParseData checks fixed header positions for an ACK, an
 * echoed query header or a NAK. It returns a Response that holds either the payload between index
 * 4 and ETX or an error text. Typed queries wrap that Response in a container subclass and split
 * its comma-separated payload into fields only when no error was reported. Open must precede any
 * command, and the one SerialPort is shared by every call.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;
using AutomatedScriptUtility.DM100_Commands;

namespace AutomatedScriptUtility
{
    public class DM100Communication
    {
        #region Private Members

        /// <summary>
        /// The port every command writes to and reads from; the constructor creates it but leaves
        /// it closed until Open.
        /// </summary>
        SerialPort serialPort;

        TimeSpan timeout = TimeSpan.Zero;

        #endregion

        #region Constructors

        public DM100Communication(string comPort, TimeSpan timeout)
        {
            this.timeout = timeout;
            
            // Line settings are fixed at 9600 baud, no parity, 8 data bits and one stop bit; only
            // the port name comes from the caller.
            serialPort = new SerialPort(comPort, 9600, Parity.None, 8, StopBits.One);
            // The int cast truncates, e.g. a 2.5 s timeout becomes 2500 ms; the same value bounds
            // both reads and writes.
            serialPort.ReadTimeout = (int)timeout.TotalMilliseconds;
            serialPort.WriteTimeout = (int)timeout.TotalMilliseconds;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Must be called before any command, since SendData writes straight to this port.
        /// </summary>
        public void Open()
        {
            serialPort.Open();
        }

        public void Close()
        {
            serialPort.Close();
        }

        /// <summary>
        /// Each public method pairs one packet builder with one parser: commands that only expect
        /// an acknowledgement use ParseData directly, and queries use a typed parser that fills a
        /// container.
        /// </summary>
        public DM100StatusContainer GetStatus()
        {
            string rawData = SendGetStatus();
            return ParseStatus(rawData);
        }

        /// <summary>
        /// A bare ACK reply yields a Response with HasError false and empty Data.
        /// </summary>
        public Response Blank()
        {
            string rawData = SendBlank();
            return ParseData(rawData);
        }

        /// <summary>
        /// Any mode other than auto goes out as the letter M, and level is sent as its decimal text
        /// with no range check.
        /// </summary>
        public Response SetIntensity(Dimming mode, int level)
        {
            string rawData = SendSetIntensity(mode, level);
            return ParseData(rawData);
        }

        public DM100GetProductMappingContainer GetProductMapping(string lineNumber)
        {
            string rawData = SendGetProductMapping(lineNumber);
            return ParseGetProductMapping(rawData);
        }

        public Response SetProductMapping(string lineNumber, string productId)
        {
            string rawData = SendSetProductMapping(lineNumber, productId);
            return ParseData(rawData);
        }

        public DM100ProductDescriptionContainer GetProductDescription(string productId)
        {
            string rawData = SendGetProductDescription(productId);
            return ParseGetProductDescription(rawData);
        }

        public Response SetProductDescription(string productId, string description, string abbreviation)
        {
            string rawData = SendSetProductDescription(productId, description, abbreviation);
            return ParseData(rawData);
        }

        public DM100GetPriceContainer GetPrice(string productId)
        {
            string rawData = SendGetPrice(productId);
            return ParseGetPrice(rawData);
        }

        public Response SetPrice(string productId, string price)
        {
            string rawData = SendSetPrice(productId, price);
            return ParseData(rawData);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Each Send method only builds its packet and hands it to SendData; the reply text comes
        /// back unparsed.
        /// </summary>
        private string SendSetPrice(string productId, string price)
        {
            byte[] buffer = DM100CommunicationHelper.SetPrice(productId, price);

            return SendData(buffer);
        }

        private string SendGetPrice(string productId)
        {
            byte[] buffer = DM100CommunicationHelper.GetPrice(productId);

            return SendData(buffer);
        }

        private string SendSetProductDescription(string productId, string description, string abbreviation)
        {
            byte[] buffer = DM100CommunicationHelper.SetProductDescription(productId, description, abbreviation);

            return SendData(buffer);
        }

        private string SendGetProductDescription(string productId)
        {
            byte[] buffer = DM100CommunicationHelper.GetProductDescription(productId);

            return SendData(buffer);
        }

        private string SendGetStatus()
        {
            byte[] buffer = DM100CommunicationHelper.GetStatusPacket();

            return SendData(buffer);
        }

        private string SendBlank()
        {
            byte[] buffer = DM100CommunicationHelper.GetBlankPacket();

            return SendData(buffer);
        }

        private string SendSetIntensity(Dimming mode, int level)
        {
            byte[] buffer = DM100CommunicationHelper.GetSetIntensityPacket(mode, level);

            return SendData(buffer);
        }

        private string SendGetProductMapping(string lineNumber)
        {
            byte[] buffer = DM100CommunicationHelper.GetRetrieveProductMappingPacket(lineNumber);

            return SendData(buffer);
        }

        private string SendSetProductMapping(string lineNumber, string productId)
        {
            byte[] buffer = DM100CommunicationHelper.GetSetProductMappingPacket(lineNumber, productId);

            return SendData(buffer);
        }

        /// <summary>
        /// Every call blocks for at least 250 ms. ReadExisting returns only the characters already
        /// received, so a reply that is still arriving is parsed as missing or incomplete, and its
        /// remainder stays in the port buffer for the next read.
        /// </summary>
        private string SendData(byte[] buffer)
        {
            serialPort.Write(buffer, 0, buffer.Length);
            System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(250));

            return serialPort.ReadExisting();
        }

        private DM100GetPriceContainer ParseGetPrice(string data)
        {
            Response response = ParseData(data);

            DM100GetPriceContainer container = new DM100GetPriceContainer(response);

            // If ParseData reported an error, the container carries only that error, and ProductId
            // and Price stay null.
            if ((container != null) && (container.HasError == false))
            {
                // Expects the payload productId,price, e.g. 12,3.459 gives ProductId 12 and Price
                // 3.459, both kept as text; with fewer than two fields, rawData[1] throws
                // IndexOutOfRangeException.
                string[] rawData = response.Data.Split(new char[] { ',' });

                container.ProductId = rawData[0];
                container.Price = rawData[1];
            }

            return container;
        }

        private DM100ProductDescriptionContainer ParseGetProductDescription(string data)
        {
            Response response = ParseData(data);

            DM100ProductDescriptionContainer container = new DM100ProductDescriptionContainer(response);

            if ((container != null) && (container.HasError == false))
            {
                // The split is on every comma, so the fields are read positionally as productId,
                // description, abbreviation, and fewer than three fields makes the indexing throw.
                string[] rawData = container.Data.Split(new char[] { ',' });

                container.ProductId = rawData[0];
                container.Description = rawData[1];
                container.Abbreviation = rawData[2];
            }

            return container;
        }

        private DM100GetProductMappingContainer ParseGetProductMapping(string data)
        {
            Response response = ParseData(data);

            DM100GetProductMappingContainer container = new DM100GetProductMappingContainer(response);

            if ((container != null) && (container.HasError == false))
            {
                // A payload without a comma carries only the line number: 5 gives LineNumber 5 and
                // ProductId 0, while 5,12 gives 5 and 12.
                if (container.Data.IndexOf(',') >= 0)
                {
                    string[] rawData = container.Data.Split(new char[] { ',' });

                    // int.Parse throws FormatException on any field that is not an integer.
                    container.LineNumber = int.Parse(rawData[0]);
                    container.ProductId = int.Parse(rawData[1]);
                }
                else
                {
                    container.LineNumber = int.Parse(container.Data);
                    container.ProductId = 0;
                }
            }

            return container;
        }

        private DM100StatusContainer ParseStatus(string data)
        {
            Response response = ParseData(data);

            DM100StatusContainer container = new DM100StatusContainer(response);

            if ((container != null) && (container.HasError == false))
            {
                // Five positional fields; e.g. 1,2,M,8,1 gives Okay, PriceChangeInProgress,
                // manual, intensity 8 and text supported.
                string[] rawData = container.Data.Split(new char[] { ',' });

                // Only exactly 1 counts as Okay; any other value reads as NoCommunication.
                if (rawData[0] == "1")
                {
                    container.SignCommStatus = CommStatus.Okay;
                }
                else
                {
                    container.SignCommStatus = CommStatus.NoCommunication;
                }

                // Only codes 3, 2 and 1 map to specific states; anything else, including 0 or an
                // empty field, reads as PricesHaveNotBeenSet.
                if (rawData[1] == "3")
                {
                    container.PriceStatus = Price.PriceChangeFailure;
                }
                else if(rawData[1] == "2")
                {
                    container.PriceStatus = Price.PriceChangeInProgress;
                }
                else if (rawData[1] == "1")
                {
                    container.PriceStatus = Price.PricesCurrent;
                }
                else
                {
                    container.PriceStatus = Price.PricesHaveNotBeenSet;
                }

                // Only M selects manual; any other value reads as auto.
                if (rawData[2] == "M")
                {
                    container.DimmingMode = Dimming.manual;
                }
                else
                {
                    container.DimmingMode = Dimming.auto;
                }

                container.Intensity = int.Parse(rawData[3]);
                container.ProductDescriptionTextSupported = (rawData[4] == "1");
            }

            return container;
        }

        /// <summary>
        /// Classifies a reply by fixed byte positions. Index 0 is not checked, indices 1 to 3 hold
        /// the header, and after a NAK index 4 holds the fault code.
        /// </summary>
        private Response ParseData(string data)
        {
            // Converted back to bytes so header positions can be compared with protocol byte
            // values.
            byte[] rawData = Encoding.Default.GetBytes(data);

            if (rawData.Length == 0)
            {
                return new Response(hasError: true, errorDescription: "No data received", data: string.Empty);
            }

            // The checks below read up to rawData[4], so at least five bytes are needed.
            if (rawData.Length < 5)
            {
                return new Response(hasError: true, errorDescription: "Incomplete data received", data: string.Empty);
            }

            bool ack = false;
            // 0x3F is the prefix for Get commands
            if ((rawData[1] == (byte)0x3F) && (rawData[2] == (byte)0x50) && (rawData[3] == (byte)0x2C))
            {
                // This reply echoes the header that DM100CommunicationHelper.GetPrice sends, so it
                // is treated as acknowledged and carrying data.
                ack = true;
            }
            else if ((rawData[1] == (byte)0x3F) && (rawData[2] == (byte)0x54) && (rawData[3] == (byte)0x2C))
            {
                // This reply echoes the header of GetProductDescription.
                ack = true;
            }
            else if (rawData[3] == AutomatedScriptUtility.DM100Constants.ACK)
            {
                // When issuing a command that only responds with and ACK, the response
                // packet looks like [STX]00[ACK][ETX][Checksum][EOT]
                ack = true;
            }

            if (ack == true)
            {
                char terminatingCharacter = (char)AutomatedScriptUtility.DM100Constants.ETX;
                // The ETX search runs on the string while the header checks use bytes; the two
                // positions agree when every character encodes to a single byte.
                int ETXLocation = data.IndexOf(terminatingCharacter);

                // An ETX at index 5 or later means a payload is present, e.g. ETX at 10 yields the
                // six characters at indices 4 to 9.
                if ((ETXLocation - 4) > 0)
                {
                    // Strip off the STX byte and escape code in bytes 2-4
                    return new Response(data.Substring(4, ETXLocation - 4));
                }
                else if (ETXLocation < 0)
                {
                    // Acknowledged, but the read ended before any ETX arrived.
                    return new Response(hasError: true, errorDescription: "Incomplete data received", data: string.Empty);
                }
                else
                {
                    // An ETX at index 4 or earlier, as in a bare ACK reply, means success with
                    // empty Data.
                    return new Response();
                }
            }
            else if (rawData[3] == AutomatedScriptUtility.DM100Constants.NAK)
            {
                char faultCode = (char)rawData[4];

                if (faultCode == '3')
                {
                    return new Response(hasError: true, errorDescription: "DM100 not configured to show this ProductId", data: string.Empty);
                }
                else if (faultCode == '2')
                {
                    return new Response(hasError: true, errorDescription: "Bad Checksum", data: string.Empty);
                }
                else if (faultCode == '1')
                {
                    // Fault 1 on a reply whose byte 2 matches the description command byte is
                    // reported as missing text support.
                    if (rawData[2] == 0x54)
                    {
                        return new Response(hasError: true, errorDescription: "DM100 does not support text", data: string.Empty);
                    }

                    return new Response(hasError: true, errorDescription: "Unrecognized Command", data: string.Empty);
                }
                else
                {
                    return new Response(hasError: true, errorDescription: "Unknown error", data: string.Empty);
                }
            }

            // Neither acknowledged nor NAK, for example when byte 3 holds some other value.
            return new Response(hasError: true, errorDescription: "Unrecognized response", data: string.Empty);
        }            

        #endregion
    }

    /// <summary>
    /// Result of one exchange: on failure HasError is set with ErrorDescription, otherwise Data
    /// holds the payload text; every container below derives from it.
    /// </summary>
    public class Response
    {
        #region Properties

        public bool HasError { get; set; }

        public string ErrorDescription { get; set; }

        public string Data { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor used when a class inherits from this class. We do not want the message to indicate
        /// that it is simply inheriting the default values.
        /// </summary>
        public Response() 
        {
            HasError = false;
            ErrorDescription = string.Empty;
            Data = string.Empty;
        }

        /// <summary>
        /// Default constructor used when it is assumed the communication has gone fine.
        /// </summary>
        public Response(string data)
        {
            HasError = false;
            ErrorDescription = string.Empty;
            Data = data;
        }

        /// <summary>
        /// Every failure path in ParseData uses this constructor with empty Data.
        /// </summary>
        public Response(bool hasError, string errorDescription, string data)
        {
            HasError = hasError;
            ErrorDescription = errorDescription;
            Data = data;
        }

        #endregion
    }

    /// <summary>
    /// Each container copies HasError, ErrorDescription and Data from a parsed Response; its own
    /// fields are set by the matching Parse method only on success and otherwise keep their
    /// defaults.
    /// </summary>
    public class DM100GetPriceContainer : Response
    {
        #region Property

        public string ProductId {get;set;}

        public string Price { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// The parameterless base constructor runs first, and its defaults are then overwritten
        /// with the response's values.
        /// </summary>
        public DM100GetPriceContainer(Response response)
        {
            Data = response.Data;
            ErrorDescription = response.ErrorDescription;
            HasError = response.HasError;
        }

        #endregion
    }

    public class DM100ProductDescriptionContainer : Response
    {
        #region Properties

        public string ProductId { get; set; }

        public string Abbreviation { get; set; }

        public string Description { get; set; }

        #endregion

        #region Constructors

        public DM100ProductDescriptionContainer(Response response)
        {
            Data = response.Data;
            ErrorDescription = response.ErrorDescription;
            HasError = response.HasError;
        }

        #endregion
    }

    /// <summary>
    /// Unlike the price and description containers, both ids here are parsed to int, so a reply of
    /// 007 is stored as 7.
    /// </summary>
    public class DM100GetProductMappingContainer : Response
    {
        #region Properties

        public int LineNumber { get; set; }

        public int ProductId { get; set; }

        #endregion

        #region Constructors
    
        public DM100GetProductMappingContainer(Response response)
        {
            Data = response.Data;
            ErrorDescription = response.ErrorDescription;
            HasError = response.HasError;
        }
        #endregion
    }

    /// <summary>
    /// Filled by ParseStatus; when HasError is set, the enum and int properties keep their default
    /// values.
    /// </summary>
    public class DM100StatusContainer : Response
    {
        #region Public Properties

        public CommStatus SignCommStatus { get; set; }

        public Price PriceStatus { get; set; }
        
        public Dimming DimmingMode { get; set; }

        public int Intensity { get; set; }

        public bool ProductDescriptionTextSupported { get; set; }
        #endregion  Properties

        #region Constructors

        public DM100StatusContainer(Response response)
        {
            Data = response.Data;
            ErrorDescription = response.ErrorDescription;
            HasError = response.HasError;
        }

        #endregion Constructors
    }
}

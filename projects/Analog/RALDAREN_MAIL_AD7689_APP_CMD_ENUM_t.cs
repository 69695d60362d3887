/// <summary>
/// Command IDs; the entries after WRITE_LCFG_REQ continue upward from 66, so READ_LCFG_RESP is 69.
/// </summary>
public enum RALDAREN_MAIL_AD7689_APP_CMD_ENUM_t
{
    RALDAREN_MAIL_ECG_APP_CMD_LOWEST = 64, /*!< Lowest ID of response messages for ECG application, sent by ECG algo to M2M2*/
    /// <summary>
    /// Starts at 66, leaving 65 unassigned after LOWEST.
    /// </summary>
    RALDAREN_MAIL_ECG_APP_CMD_WRITE_LCFG_REQ = 66, /**< Write ECG Lead/Config/Sampling parameters persistently */
    RALDAREN_MAIL_ECG_APP_CMD_WRITE_LCFG_RESP, /**< Write ECG Lead/Config/Sampling parameters response from ECG algo*/
    RALDAREN_MAIL_ECG_APP_CMD_READ_LCFG_REQ, /**< Read ECG Lead/Config/Sampling parameters */
    RALDAREN_MAIL_ECG_APP_CMD_READ_LCFG_RESP /**<Read ECG Lead/Config/Sampling parameters response from ECG algo*/

};

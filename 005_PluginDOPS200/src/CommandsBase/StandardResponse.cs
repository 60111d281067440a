using JalsaLia.Com;

namespace Plugin_DOPS_300.CommandsBase
{
    /// <summary>
    /// Shared reply header for module commands; field order and widths presumably follow the reply
    /// frame, so reordering or resizing fields would misread replies.
    /// </summary>
    public class StandardResponse : ResultBase
    {
        /// <summary>
        /// Адрес модуля
        /// </summary>
        public byte ucAddress;
        /// <summary>
        /// Команда
        /// </summary>
        public byte ucCommand;
        /// <summary>
        /// Код ошибки
        /// </summary>
        public ushort uiErrorCode;
        /// <summary>
        /// Длина номенклатуры
        /// </summary>
        public ushort uiLength;
        /// <summary>
        /// Тип модуля
        /// </summary>
        public ushort uiModuleType;

        /// <summary>
        /// контрольная сумма
        /// </summary>
        public ushort uiCRC;
    }
}

#region Using

using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

#endregion

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Sync state for one person; each Has* flag is a short, not a bool.
    /// </summary>
    [Table("TIMELINE_PERSON_SYNC")]
    public class TimelinePersonSync
    {
        #region Properties

        [Column("ID"), Key()]
        public long Id { get; set; }

        [Column("PERSON_ID")]
        public long PersonId { get; set; }

        /// <summary>
        /// Flag que identifica se a pessoa existe do lado do sincronizador. Esta informação é carregada quando o app está loggado
        /// em alguma conta timeline.
        /// </summary>
        [Column("EXISTS_IN_SERVER")]
        public short ExistsInServer { get; set; }

        /// <summary>
        /// Sinaliza se a fiche foi alterada.
        /// </summary>
        [Column("HAS_FICHE_CHANGED")]
        public short HasFicheChanged { get; set; }

        /// <summary>
        /// Sinaliza se o perfil foi alterado.
        /// </summary>
        [Column("HAS_PROFILE_CHANGED")]
        public short HasProfileChanged { get; set; }

        /// <summary>
        /// Sinaliza se a inicio de treino está pendente.
        /// </summary>
        [Column("HAS_START_TRAINING")]
        public short HasStartTraining { get; set; }

        /// <summary>
        /// Sinaliza se a fim de treino está pendente.
        /// </summary>
        [Column("HAS_END_TRAINING")]
        public short HasEndTraining { get; set; }

        /// <summary>
        /// The two flag words are nullable ints, so null must be handled apart from zero.
        /// </summary>
        [Column("OLD_SYNC_FLAGS")]
        public int? OldSyncFlags { get; set; }

        [Column("NEW_SYNC_FLAGS")]
        public int? NewSyncFlags { get; set; }

        /// <summary>
        /// Sig da pessoa, nessa variável é gravada o numero do sig que o software local pode sincronizar.
        /// </summary>
        [StringLength(100), Column("SIG")]
        public string Sig { get; set; }

        /// <summary>
        /// Data da última modificação do ficha.
        /// </summary>
        [Column("FICHE_CHANGED_DATE")]
        public DateTime? FicheChangedDate { get; set; }

        /// <summary>
        /// Data da última modificação do perfil.
        /// </summary>
        [Column("PROFILE_CHANGED_DATE")]
        public DateTime? ProfileChangedDate { get; set; }

        /// <summary>
        /// Data do inicio do treino.
        /// </summary>
        [Column("START_TRAINING_TIME")]
        public DateTime? StartTrainingTime { get; set; }

        #endregion
    }
}

// Stand-in for the company server: sign-in. It accepts the seeded users and answers their permissions.
using System;
using System.Linq;
using DataTransfer.DTO;

namespace RacoesApi
{
    public static class Sessoes
    {
        public static void Registra(Servidor s)
        {
            s.Post<CredenciaisDTO>("RacoesAPI/Sessoes/Entra", c =>
            {
                var usuario = s.Dados.Usuarios.FirstOrDefault(x => string.Equals(x.Login, c.Usuario, StringComparison.OrdinalIgnoreCase) && x.Senha == c.Senha)
                    ?? throw new RecusaException("Usuário ou senha inválidos!");
                var sessao = Guid.NewGuid().ToString("N");
                s.Dados.Sessoes[sessao] = usuario;
                return new SessaoDTO
                {
                    SessionId = sessao,
                    Usuario = new UsuarioDTO { Id = usuario.Id, Nome = usuario.Nome },
                    Funcionalidades = usuario.Funcionalidades
                };
            });
        }
    }
}

/*
 * Tracks which users are online through a SignalR hub at /hubs/OnlineHub, keeping User_OnlineUser
 * rows in the "clash" database and pushing the current row count to every client as
 * "OnlineUserCount". A connection that carries UserId and StudioId claims is registered on connect
 * through the register service. A connection without them waits for UserLogin with a JWT, which
 * inserts or refreshes that user's single row. Rows are removed on UserLogout, matched by token,
 * or on disconnect, matched by connection id. Two further methods relay text to all clients or
 * back to the caller.
 */
using Microsoft.AspNetCore.SignalR;
using Furion.InstantMessaging;
using System.Collections.Concurrent;
using System.Security.Claims;
using Zalvirio.Clash.Application.Controller.Register.Services;
using Zalvirio.Clash.Core.ClashModels;
using SqlSugar;
using Microsoft.Extensions.Caching.Memory;
using Furion;
using Furion.DataEncryption;
using Zalvirio.Clash.Application.Helper.Filter;
using Microsoft.AspNetCore.Mvc;

namespace Zalvirio.Clash.Application.Controller.Info;

[MapHub("/hubs/OnlineHub")]
[TypeFilter(typeof(LoggerActionFilter))]
public class OnlineHub : Hub
{
    private readonly IMemoryCache _memoryCache;
    private readonly SqlSugarClient _db;
    private readonly IRegisterHelpService _registerHelpService;
    public OnlineHub(IMemoryCache memoryCache,ISqlSugarRepository repository,IRegisterHelpService registerHelpService)
    {
        _memoryCache = memoryCache;
        // ChangeDatabase points the repository's context at the "clash" connection, so every query
        // in the hub runs against it.
        _db = repository.Context;
        _db.ChangeDatabase("clash");
        _registerHelpService = registerHelpService;
    }
    
    //连接时执行操作
        public override Task OnConnectedAsync() 
        { 
            //未带令牌连接时不记录, 待 UserLogin 记录
            if (!int.TryParse(App.User?.FindFirstValue("UserId"), out int userId) || !int.TryParse(App.User?.FindFirstValue("StudioId"), out int studioId))
            {
                // Both claims must parse as integers, so a connection missing either one returns
                // here without a record.
                return base.OnConnectedAsync();
            }
            // Each authenticated connection gets a new Guid key and stores its connection id so
            // the disconnect handler can find it, but no count is broadcast at this point.
            _registerHelpService.AddOnlineUser(new User_OnlineUser()
            {
                Id = Guid.NewGuid(), ConnectionId = Context.ConnectionId,
                StudioId = studioId,//当前用户工作室
                UserId = userId,
                CreateTime = DateTime.Now,ModifyTime = DateTime.Now,
                CurdUser = userId,
            });
            return base.OnConnectedAsync();
        }

        //断开时移除本连接的在线记录
        public override Task OnDisconnectedAsync(Exception? exception)
        {
            // This deletes every row holding this connection id, and the count is broadcast only
            // when a row was removed.
            if (_db.Deleteable<User_OnlineUser>().Where(re => re.ConnectionId == Context.ConnectionId).ExecuteCommand() > 0)
            {
                int count = _db.Queryable<User_OnlineUser>().Count();
                // The count covers the whole table, across all studios.
                Clients.All.SendAsync("OnlineUserCount", count);
            }
            return base.OnDisconnectedAsync(exception);
        }
        /// <summary>
        /// 用户登录
        /// </summary>
        public void UserLogin(string token)
        {
            // An empty or invalid token returns without any change or reply.
            if (string.IsNullOrEmpty(token) || !JWTEncryption.Validate(token).IsValid)
            {
                return;
            }
            var jwtToken = JWTEncryption.ReadJwtToken(token);
            if(jwtToken != null)
            {
                // First throws if the token lacks a UserId or StudioId claim, and int.Parse throws
                // if the value is not numeric.
                int userid = int.Parse(jwtToken.Claims.ToList().Where(re=>re.Type== "UserId").First().Value);
                int studioId = int.Parse(jwtToken.Claims.ToList().Where(re => re.Type == "StudioId").First().Value);
                //查询已在线记录
                User_OnlineUser? userHad = new()
                { 
                    ConnectionId = Context.ConnectionId,
                    UserId = userid, StudioId = studioId,Token = token,
                    CreateTime = DateTime.Now,ModifyTime = DateTime.Now,
                    CurdUser = userid
                };
                // The table keeps one row per user. A first login inserts a row, and a repeat
                // login rewrites the existing row's connection id and token. For example, user 7
                // logs in from connection A and then from B, so the row now holds B. When A
                // disconnects, nothing is deleted and no count is sent.
                if(_db.Queryable<User_OnlineUser>().First(re=>re.UserId== userid)==null)
                {
                    
                    _db.Insertable(userHad).ExecuteCommand();
                }
                else
                {
                    // The existing row keeps its original StudioId and timestamps, and only the
                    // connection id and token change.
                    userHad = _db.Queryable<User_OnlineUser>().First(re => re.UserId == userid);
                    userHad.ConnectionId = Context.ConnectionId;
                    userHad.Token = token;
                    _db.Updateable(userHad).ExecuteCommand();
                }
                
                //发送在线用户数量
                int count = _db.Queryable<User_OnlineUser>().Count();
                Clients.All.SendAsync("OnlineUserCount",count);
            }
            
        }
        /// <summary>
        /// 用户退出
        /// </summary>
        public void UserLogout(string token)
        {
            // Rows are matched by the exact token string, so only a row whose token was last
            // written by UserLogin is removed.
            if(_db.Queryable<User_OnlineUser>().First(re => re.Token == token) != null)
            {
                _db.Deleteable<User_OnlineUser>().Where(re => re.Token == token).ExecuteCommand();
                int count = _db.Queryable<User_OnlineUser>().Count();
                Clients.All.SendAsync("OnlineUserCount",count);
            }
        }
        /// <summary>
        /// 消息广播
        /// </summary>
        /// <param name="user"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public async Task SendMessage(string user, string message)
        {
            var connectionId = Context.ConnectionId;
            // Sends to every connected client, including the sender.
            await Clients.All.SendAsync("ReceiveMessage", user, message);
        }
        public async Task SendMessageCaller(string message)
        {
            // Replies only to the calling connection.
            await Clients.Caller.SendAsync("ReceiveCaller", message);
        }
    }
